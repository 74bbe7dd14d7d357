/*
 * Maps the Precio entity of electrondbModel onto an Entity Framework EntityObject: PrecioId is the
 * key, three more ints are required, and six date, decimal and int values are nullable. Every
 * scalar setter writes its backing field between ReportPropertyChanging and ReportPropertyChanged,
 * which is how the change tracker sees edits. Related data lives in the RelationshipManager rather
 * than in fields. DetalleCompra is a collection over FK_detallecompra_idprecio_precio_id.
 * Producto1 and Producto1Reference point to one Producto over FK_precio_producto_producto_id, the
 * same relationship that Producto.Precio walks from the other end.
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Precio")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Precio : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Precio object.
        /// </summary>
        /// <param name="precioId">Initial value of the PrecioId property.</param>
        /// <param name="producto">Initial value of the Producto property.</param>
        /// <param name="cantidad">Initial value of the Cantidad property.</param>
        /// <param name="valido">Initial value of the Valido property.</param>
        public static Precio CreatePrecio(int precioId, int producto, int cantidad, int valido) {
            // Only the four non-nullable values are taken, and the nullable ones stay null until
            // set. For example, CreatePrecio(5, 12, 3, 1) yields PrecioId 5, Producto 12, Cantidad
            // 3 and Valido 1, with Costo and PrecioVenta null.
            Precio precio = new Precio();
            precio.PrecioId = precioId;
            precio.Producto = producto;
            precio.Cantidad = cantidad;
            precio.Valido = valido;
            return precio;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PrecioId {
            get {
                return _PrecioId;
            }
            set {
                // Writing the key it already has is skipped, so no notification is raised. Only a
                // differing value is reported as a key change to the tracker.
                if (_PrecioId != value) {
                    ReportPropertyChanging("PrecioId");
                    _PrecioId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PrecioId");
                }
            }
        }
        private int _PrecioId;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Producto {
            get {
                return _Producto;
            }
            set {
                // Producto is a plain int. The related Producto entity is reached through
                // Producto1, which cannot share the name Producto with this property.
                ReportPropertyChanging("Producto");
                _Producto = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Producto");
            }
        }
        private int _Producto;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> FechaCreado {
            get {
                return _FechaCreado;
            }
            set {
                // Because the type is Nullable<DateTime>, SetValidValue accepts null here, so
                // clearing the date is allowed and is reported like any other edit.
                ReportPropertyChanging("FechaCreado");
                _FechaCreado = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FechaCreado");
            }
        }
        private Nullable<global::System.DateTime> _FechaCreado;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> Costo {
            get {
                return _Costo;
            }
            set {
                // Costo and PrecioVenta are decimals, while Utilidad and Impuesto are ints. No
                // member of this class derives one from the others, so each keeps exactly what was
                // assigned, and null means not set.
                ReportPropertyChanging("Costo");
                _Costo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Costo");
            }
        }
        private Nullable<decimal> _Costo;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> Utilidad {
            get {
                return _Utilidad;
            }
            set {
                ReportPropertyChanging("Utilidad");
                _Utilidad = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Utilidad");
            }
        }
        private Nullable<int> _Utilidad;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> Impuesto {
            get {
                return _Impuesto;
            }
            set {
                ReportPropertyChanging("Impuesto");
                _Impuesto = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Impuesto");
            }
        }
        private Nullable<int> _Impuesto;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> PrecioVenta {
            get {
                return _PrecioVenta;
            }
            set {
                ReportPropertyChanging("PrecioVenta");
                _PrecioVenta = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrecioVenta");
            }
        }
        private Nullable<decimal> _PrecioVenta;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Cantidad {
            get {
                return _Cantidad;
            }
            set {
                // Cantidad is required and has no range check, so zero or negative values are
                // stored as given.
                ReportPropertyChanging("Cantidad");
                _Cantidad = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Cantidad");
            }
        }
        private int _Cantidad;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> CActual {
            get {
                return _CActual;
            }
            set {
                // CActual is a separate nullable int. Nothing in this class keeps it in step with
                // Cantidad.
                ReportPropertyChanging("CActual");
                _CActual = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CActual");
            }
        }
        private Nullable<int> _CActual;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Valido {
            get {
                return _Valido;
            }
            set {
                // Valido is a required int with no range check, and like the other non-key setters
                // it reports even an unchanged value.
                ReportPropertyChanging("Valido");
                _Valido = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Valido");
            }
        }
        private int _Valido;
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_detallecompra_idprecio_precio_id", "DetalleCompra")]
        public EntityCollection<DetalleCompra> DetalleCompra {
            get {
                // No field holds this collection. Adding or removing items on what the
                // RelationshipManager returns changes the links of this Precio over
                // FK_detallecompra_idprecio_precio_id.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DetalleCompra>("electrondbModel.FK_detallecompra_idprecio_precio_id", "DetalleCompra");
            }
            set {
                // Assigning null is ignored, so the existing links stay. A non-null collection is
                // joined through InitializeRelatedCollection.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DetalleCompra>("electrondbModel.FK_detallecompra_idprecio_precio_id", "DetalleCompra", value);
                }
            }
        }
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_precio_producto_producto_id", "Producto")]
        public Producto Producto1 {
            get {
                // Reads the Producto-role end of FK_precio_producto_producto_id. Producto.Precio
                // is the Precio-role end of the same relationship, so both describe one link
                // between a price and its product.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto").Value;
            }
            // Assigning a Producto links this price to it, and assigning null removes the link.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto").Value = value;
            }
        }
        /// <summary>
        /// No documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Producto> Producto1Reference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto");
            }
            set {
                // Null is ignored. A non-null EntityReference is initialized for role Producto,
                // the same reference that Producto1 reads its Value from.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto", value);
                }
            }
        }

        #endregion

    }
}
