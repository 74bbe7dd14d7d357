/*
 * Maps one row of the DetalleCompra entity in the electrondbModel conceptual model onto an Entity
 * Framework EntityObject, so an ObjectContext can track, query and save it. Each scalar setter
 * wraps its assignment in ReportPropertyChanging and ReportPropertyChanged so the change tracker
 * records the edit. The two navigation properties reach the related Compra and Precio through the
 * RelationshipManager, each looked up by the association name and target role in its attribute.
 * CreateDetalleCompra fills every non-nullable scalar in one call before the entity is added to a
 * context.
 */
using System;
using System.ComponentModel;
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="DetalleCompra")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DetalleCompra : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Creates a new DetalleCompra object.
        /// </summary>
        /// <param name="detalleCompraId">Initial value of the DetalleCompraId property.</param>
        /// <param name="compra">Initial value of the Compra property.</param>
        /// <param name="precio">Initial value of the Precio property.</param>
        public static DetalleCompra CreateDetalleCompra(global::System.Int32 detalleCompraId, global::System.Int32 compra, global::System.Int32 precio)
        {
            // The parameterless constructor leaves every int at 0; for example,
            // CreateDetalleCompra(0, 7, 3) gives Compra 7 and Precio 3, while the key setter sees
            // 0 equal to 0 and sends no notification.
            DetalleCompra detalleCompra = new DetalleCompra();
            detalleCompra.DetalleCompraId = detalleCompraId;
            detalleCompra.Compra = compra;
            detalleCompra.Precio = precio;
            return detalleCompra;
        }

        #endregion Factory Method

        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key; EntityKeyProperty=true makes the context identify the
        /// tracked row by this value.
        /// </summary>
        private global::System.Int32 _DetalleCompraId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DetalleCompraId
        {
            get
            {
                return _DetalleCompraId;
            }
            set
            {
                // Assigning the current key again is a no-op with no notifications, so only a
                // different value reaches ReportPropertyChanging, where the framework refuses key
                // changes on an attached entity.
                if (_DetalleCompraId != value)
                {
                    // Runs before the field is overwritten so the tracker can still read the
                    // original value.
                    this.ReportPropertyChanging("DetalleCompraId");
                    // For an Int32 the value passes through unchanged, so any int is accepted,
                    // including 0 and negatives.
                    _DetalleCompraId = StructuralObject.SetValidValue(value);
                    // Raised after the field holds the new value, so listeners reading
                    // DetalleCompraId see the update.
                    this.ReportPropertyChanged("DetalleCompraId");
                }
            }
        }

        /// <summary>
        /// Plain int column; unlike the key setter, its setter has no equality check.
        /// </summary>
        private global::System.Int32 _Compra;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Compra
        {
            get
            {
                return _Compra;
            }
            set
            {
                // Notifies even when the new value equals the current one, so assigning the same
                // number is still reported to the tracker.
                this.ReportPropertyChanging("Compra");
                _Compra = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Compra");
            }
        }

        /// <summary>
        /// Int column that sits beside the Precio1 navigation property; no code in this class keeps
        /// the two in step.
        /// </summary>
        private global::System.Int32 _Precio;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Precio
        {
            get
            {
                return _Precio;
            }
            set
            {
                // Same unconditional notification pair as Compra, so repeated identical
                // assignments are still reported.
                this.ReportPropertyChanging("Precio");
                _Precio = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Precio");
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
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_detallecompra_idcompra_compra_id", "Compra")]
        public Compra Compra1
        {
            // Returns the Compra at the other end of FK_detallecompra_idcompra_compra_id, or null
            // when the reference holds no entity, for example when it has not been loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Compra>("electrondbModel.FK_detallecompra_idcompra_compra_id", "Compra").Value;
            }
            // Assigning a Compra relates this row to it; assigning null removes the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Compra>("electrondbModel.FK_detallecompra_idcompra_compra_id", "Compra").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Compra> Compra1Reference
        {
            // Exposes the EntityReference itself, so callers can Load it or check IsLoaded before
            // reading Compra1; Browsable(false) hides it from designers and property grids.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Compra>("electrondbModel.FK_detallecompra_idcompra_compra_id", "Compra");
            }
            set
            {
                // A null assignment is ignored rather than clearing the relationship; a non-null
                // reference is wired in through InitializeRelatedReference, which lets a
                // deserialized EntityReference attach to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Compra>("electrondbModel.FK_detallecompra_idcompra_compra_id", "Compra", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_detallecompra_idprecio_precio_id", "Precio")]
        public Precio Precio1
        {
            // Follows the same pattern as Compra1 for the Precio end of
            // FK_detallecompra_idprecio_precio_id; XmlIgnore and SoapIgnore stop XML serializers
            // from following the link, while DataMember keeps it for DataContract serialization.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Precio>("electrondbModel.FK_detallecompra_idprecio_precio_id", "Precio").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Precio>("electrondbModel.FK_detallecompra_idprecio_precio_id", "Precio").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Precio> Precio1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Precio>("electrondbModel.FK_detallecompra_idprecio_precio_id", "Precio");
            }
            set
            {
                // As with Compra1Reference, null is ignored and only a non-null
                // EntityReference<Precio> is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Precio>("electrondbModel.FK_detallecompra_idprecio_precio_id", "Precio", value);
                }
            }
        }

        #endregion Navigation Properties
    }
    
    #endregion Entities
}
