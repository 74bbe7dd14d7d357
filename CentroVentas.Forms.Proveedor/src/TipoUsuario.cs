/*
 * Maps the TipoUsuario entity of electrondbModel. It has an integer key, a nullable description,
 * and the Usuario collection linked through FK_Usuario_Tipousuario_Tipousuario_Id. Setters wrap
 * each write in change notifications for the tracker. Unlike TipoPago, the description may be
 * null, so CreateTipoUsuario takes only the key.
 */
namespace CentroVentas.Forms.Proveedor {
    #region Entities
    #region TipoUsuario
    /// <summary>
    /// Sin documentación de metadatos disponible.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="TipoUsuario")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class TipoUsuario : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Cree un nuevo objeto TipoUsuario.
        /// </summary>
        /// <param name="tipoUsuarioId">Valor inicial de la propiedad TipoUsuarioId.</param>
        public static TipoUsuario CreateTipoUsuario(int tipoUsuarioId) {
            // Example: CreateTipoUsuario(1) yields TipoUsuarioId 1 and a null Descripcion, which
            // the nullable mapping accepts.
            TipoUsuario tipoUsuario = new TipoUsuario();
            tipoUsuario.TipoUsuarioId = tipoUsuarioId;
            return tipoUsuario;
        }
        #region Propiedades primitivas
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoUsuarioId {
            get {
                return _TipoUsuarioId;
            }
            set {
                // The guard keeps a same-value assignment from reaching the tracker, which can
                // refuse key changes on entities it already tracks.
                if (_TipoUsuarioId != value) {
                    ReportPropertyChanging("TipoUsuarioId");
                    _TipoUsuarioId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TipoUsuarioId");
                }
            }
        }
        private int _TipoUsuarioId;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion {
            get {
                return _Descripcion;
            }
            set {
                ReportPropertyChanging("Descripcion");
                // The true flag allows null. There is no equality guard, so each assignment
                // notifies the tracker even when the text is unchanged.
                _Descripcion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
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
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Usuario_Tipousuario_Tipousuario_Id", "Usuario")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::CentroVentas.Forms.Proveedor.Usuario> Usuario {
            get {
                // Returns the Usuario collection on the Usuario end of the association. Only users
                // already loaded or attached appear until Load is called on the collection.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::CentroVentas.Forms.Proveedor.Usuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "Usuario");
            }
            set {
                // Null is ignored, so the setter cannot clear the relationship. A non-null
                // collection is installed for serializers that restore the entity.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::CentroVentas.Forms.Proveedor.Usuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "Usuario", value);
                }
            }
        }
        #endregion
    
    }
    #endregion
    
    #endregion
    
}
