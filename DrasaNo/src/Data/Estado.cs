/*
 * Maps the Estado entity of electrondbModel, which holds a key and an optional description. It is
 * the one side of three associations whose many sides are Compra, Proveedor and Usuario rows.
 * Scalar setters report changes to the Entity Framework tracker around each assignment, and each
 * collection property is resolved through the RelationshipManager by association name and target
 * role. CreateEstado sets only the key because EstadoDescripcion may be null.
 */
using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DrasaNo.Data
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Estado")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Estado : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Creates a new Estado object.
        /// </summary>
        /// <param name="estadoId">Initial value of the EstadoId property.</param>
        public static Estado CreateEstado(global::System.Int32 estadoId)
        {
            // EstadoDescripcion stays null after construction, which the model allows.
            Estado estado = new Estado();
            estado.EstadoId = estadoId;
            return estado;
        }

        #endregion Factory Method

        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key that the context uses to identify this row.
        /// </summary>
        private global::System.Int32 _EstadoId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EstadoId
        {
            get
            {
                return _EstadoId;
            }
            set
            {
                // Reassigning the current key sends no notifications; only a different value
                // reaches ReportPropertyChanging, where the framework rejects key edits on
                // attached entities.
                if (_EstadoId != value)
                {
                    this.ReportPropertyChanging("EstadoId");
                    _EstadoId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("EstadoId");
                }
            }
        }

        /// <summary>
        /// Nullable string column; IsNullable=true in the attribute matches the true passed to
        /// SetValidValue below.
        /// </summary>
        private global::System.String _EstadoDescripcion;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EstadoDescripcion
        {
            get
            {
                return _EstadoDescripcion;
            }
            set
            {
                this.ReportPropertyChanging("EstadoDescripcion");
                // Passing true tells SetValidValue that null is allowed, so clearing the
                // description to null is accepted; an empty string is stored as given.
                _EstadoDescripcion = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("EstadoDescripcion");
            }
        }

        #endregion Primitive Properties

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_estado_estado_id", "Compra")]
        public EntityCollection<Compra> Compra
        {
            // Returns the live EntityCollection of Compra rows on FK_compra_estado_estado_id; an
            // empty collection may only mean nothing has been loaded yet, so check IsLoaded or
            // call Load before relying on it.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Compra>("electrondbModel.FK_compra_estado_estado_id", "Compra");
            }
            set
            {
                // Setting null is ignored, so the collection cannot be detached this way; a
                // non-null collection is wired in through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Compra>("electrondbModel.FK_compra_estado_estado_id", "Compra", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_estado_estado_id", "Proveedor")]
        public EntityCollection<Proveedor> Proveedor
        {
            // Same pattern for Proveedor rows on FK_proveedor_estado_estado_id; adding or removing
            // items changes which Estado those rows refer to.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_estado_estado_id", "Proveedor");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_estado_estado_id", "Proveedor", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Usuario_Activo_Estado_Id", "Usuario")]
        public EntityCollection<Usuario> Usuario
        {
            // Same pattern for Usuario rows on FK_Usuario_Activo_Estado_Id.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Usuario>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Usuario");
            }
            set
            {
                // As with the other collection setters, a null assignment is ignored.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Usuario>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Usuario", value);
                }
            }
        }

        #endregion Navigation Properties
    }
    
    #endregion Entities
}
