/*
 * Maps the TipoPago entity of electrondbModel. It has an integer key, a required description, and
 * the Compra collection linked through FK_compra_tipopago_tipopago_id. Setters wrap each field
 * write in change notifications for the tracker. CreateTipoPago fills in both required values, so
 * a new instance meets the model's constraints before it is added to a context.
 */
namespace CentroVentas.Forms.Proveedor {
    #region Entities
    #region TipoPago
    /// <summary>
    /// Sin documentación de metadatos disponible.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="TipoPago")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class TipoPago : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Cree un nuevo objeto TipoPago.
        /// </summary>
        /// <param name="tipoPagoId">Valor inicial de la propiedad TipoPagoId.</param>
        /// <param name="descripcion">Valor inicial de la propiedad Descripcion.</param>
        public static TipoPago CreateTipoPago(int tipoPagoId, string descripcion) {
            TipoPago tipoPago = new TipoPago();
            tipoPago.TipoPagoId = tipoPagoId;
            // Example: CreateTipoPago(2, null) sets the key to 2 and then throws a
            // ConstraintException on the description, so no instance is returned.
            tipoPago.Descripcion = descripcion;
            return tipoPago;
        }
        #region Propiedades primitivas
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoPagoId {
            get {
                return _TipoPagoId;
            }
            set {
                // Skips the notifications when the key is unchanged. For example, assigning 0 to a
                // fresh instance does nothing, because its field already defaults to 0.
                if (_TipoPagoId != value) {
                    ReportPropertyChanging("TipoPagoId");
                    _TipoPagoId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TipoPagoId");
                }
            }
        }
        private int _TipoPagoId;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion {
            get {
                return _Descripcion;
            }
            set {
                ReportPropertyChanging("Descripcion");
                // The false flag rejects null with a ConstraintException. An empty string still
                // passes, because only null is checked.
                _Descripcion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descripcion");
            }
        }
        private string _Descripcion;
        #endregion
    
        #region Propiedades de navegación
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_tipopago_tipopago_id", "Compra")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::CentroVentas.Forms.Proveedor.Compra> Compra {
            get {
                // Returns the Compra collection on the Compra end of the association. Only
                // purchases already loaded or attached appear until Load is called on the
                // collection.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::CentroVentas.Forms.Proveedor.Compra>("electrondbModel.FK_compra_tipopago_tipopago_id", "Compra");
            }
            set {
                // Null is ignored, so the setter never clears the relationship. It exists for
                // serializers that restore the collection.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::CentroVentas.Forms.Proveedor.Compra>("electrondbModel.FK_compra_tipopago_tipopago_id", "Compra", value);
                }
            }
        }
        #endregion
    
    }
    #endregion
    
    #endregion
    
}
