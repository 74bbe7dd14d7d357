/*
 * Maps the Estado entity of electrondbModel to an Entity Framework entity object. It has an
 * integer key, a nullable description, and three one-to-many navigation collections toward Compra,
 * Proveedor and Usuario. Each scalar setter wraps the field write between ReportPropertyChanging
 * and ReportPropertyChanged, so the change tracker of an attached context records the edit. Each
 * collection is resolved by the relationship manager from an association name and a target role
 * string, and these strings must match the model exactly. CreateEstado builds a detached instance
 * before it is added to a context.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CentroVentas.Forms.Proveedor {
    /// <summary>
    /// No documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Estado")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Estado : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Estado object.
        /// </summary>
        /// <param name="estadoId">Initial value of the EstadoId property.</param>
        public static Estado CreateEstado(int estadoId) {
            // Only the key is required, so Descripcion stays null, which its nullable mapping
            // allows. Example: CreateEstado(0) leaves the key at its default of 0 and raises no
            // notification, because the setter finds the value unchanged.
            Estado estado = new Estado();
            estado.EstadoId = estadoId;
            return estado;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int EstadoId {
            get {
                return _EstadoId;
            }
            set {
                // The equality guard skips the notifications when the current key is assigned
                // again. This keeps same-value assignments away from the change tracker, which can
                // refuse key changes on entities it already tracks.
                if (_EstadoId != value) {
                    ReportPropertyChanging("EstadoId");
                    // SetValidValue returns an int as given, so 0, negative numbers and any other
                    // value pass without a check.
                    _EstadoId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("EstadoId");
                }
            }
        }
        private int _EstadoId;

        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Descripcion {
            get {
                return _Descripcion;
            }
            set {
                // Unlike the key, this setter has no equality guard. Every assignment, even of the
                // same text, goes through the change notifications.
                ReportPropertyChanging("Descripcion");
                // The true flag declares the column nullable, so null is stored as given instead
                // of raising a ConstraintException.
                _Descripcion = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Descripcion");
            }
        }
        private string _Descripcion;
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_estado_estado_id", "Compra")]
        public EntityCollection<Compra> Compra {
            get {
                // Returns the Compra collection on the Compra end of FK_compra_estado_estado_id.
                // It holds only entities already loaded into or attached to the context until Load
                // is called on it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Compra>("electrondbModel.FK_compra_estado_estado_id", "Compra");
            }
            set {
                // A null value is ignored, so this setter can install a collection but never clear
                // one. It exists so serializers can restore the collection when they rebuild the
                // entity.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Compra>("electrondbModel.FK_compra_estado_estado_id", "Compra", value);
                }
            }
        }
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_estado_estado_id", "Proveedor")]
        public EntityCollection<Proveedor> Proveedor {
            get {
                // Follows the same pattern as Compra, over FK_proveedor_estado_estado_id with
                // Proveedor as the target role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_estado_estado_id", "Proveedor");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_estado_estado_id", "Proveedor", value);
                }
            }
        }
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Usuario_Activo_Estado_Id", "Usuario")]
        public EntityCollection<Usuario> Usuario {
            get {
                // Follows the same pattern over FK_Usuario_Activo_Estado_Id. Its casing and
                // wording differ from the other two associations, and the string must still match
                // the model name exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Usuario>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Usuario");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Usuario>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Usuario", value);
                }
            }
        }

        #endregion

    }
}
