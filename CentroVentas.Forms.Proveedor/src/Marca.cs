/*
 * Maps the Marca entity of electrondbModel. It has an integer key, a required name, and the
 * collection of Producto entities linked through FK_producto_marca_marca_id. Scalar setters notify
 * the change tracker around each field write. CreateMarca builds a detached instance with both
 * required values filled in.
 */
namespace CentroVentas.Forms.Proveedor
{
    
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Marca")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class Marca : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
    
        private int _MarcaId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MarcaId
        {
            get
            {
                return _MarcaId;
            }
            set
            {
                // Re-assigning the current key raises no notifications, so the tracker's check on
                // key edits for attached entities is never reached.
                if (_MarcaId != value)
                {
                    ReportPropertyChanging("MarcaId");
                    _MarcaId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("MarcaId");
                }
            }
        }
    
        private string _Nombre;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre
        {
            get
            {
                return _Nombre;
            }
            set
            {
                ReportPropertyChanging("Nombre");
                // The false flag makes SetValidValue throw a ConstraintException on null, so a
                // Marca can never hold a null name, not even briefly.
                _Nombre = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Nombre");
            }
        }
    
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_producto_marca_marca_id", "Producto")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Producto> Producto
        {
            get
            {
                // Resolves the Producto collection from the association name and the target role.
                // Only products already loaded or attached appear until the collection is loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Producto>("electrondbModel.FK_producto_marca_marca_id", "Producto");
            }
            set
            {
                // Null is ignored rather than clearing the relationship. The setter lets
                // serializers install a deserialized collection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Producto>("electrondbModel.FK_producto_marca_marca_id", "Producto", value);
                }
            }
        }

        #endregion
        #region Factory Method
    
        /// <summary>
        /// Create a new Marca object.
        /// </summary>
        /// <param name="marcaId">Initial value of the MarcaId property.</param>
        /// <param name="nombre">Initial value of the Nombre property.</param>
        public static Marca CreateMarca(int marcaId, string nombre)
        {
            Marca marca = new Marca();
            marca.MarcaId = marcaId;
            // Example: CreateMarca(5, null) sets MarcaId to 5 and then throws on the name, so the
            // partly built instance is never returned.
            marca.Nombre = nombre;
            return marca;
        }

        #endregion
    }
}
