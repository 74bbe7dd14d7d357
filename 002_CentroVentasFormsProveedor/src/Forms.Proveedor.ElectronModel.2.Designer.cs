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
                if (_EstadoId != value) {
                    ReportPropertyChanging("EstadoId");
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
                ReportPropertyChanging("Descripcion");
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Compra>("electrondbModel.FK_compra_estado_estado_id", "Compra");
            }
            set {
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
    
    /// <summary>
    /// No documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Opciones")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Opciones : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Opciones object.
        /// </summary>
        /// <param name="opcionesId">Initial value of the OpcionesId property.</param>
        public static Opciones CreateOpciones(int opcionesId) {
            Opciones opciones = new Opciones();
            opciones.OpcionesId = opcionesId;
            return opciones;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int OpcionesId {
            get {
                return _OpcionesId;
            }
            set {
                if (_OpcionesId != value) {
                    ReportPropertyChanging("OpcionesId");
                    _OpcionesId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("OpcionesId");
                }
            }
        }
        private int _OpcionesId;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string KeyName {
            get {
                return _KeyName;
            }
            set {
                ReportPropertyChanging("KeyName");
                _KeyName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("KeyName");
            }
        }
        private string _KeyName;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Value {
            get {
                return _Value;
            }
            set {
                ReportPropertyChanging("Value");
                _Value = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
            }
        }
        private string _Value;
    
        #endregion

    }
    
    /// <summary>
    /// No documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Permisos")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Permisos : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Permisos object.
        /// </summary>
        /// <param name="permisosId">Initial value of the PermisosId property.</param>
        /// <param name="funcion">Initial value of the Funcion property.</param>
        /// <param name="usuario">Initial value of the Usuario property.</param>
        /// <param name="valor">Initial value of the Valor property.</param>
        public static Permisos CreatePermisos(int permisosId, int funcion, int usuario, int valor) {
            Permisos permisos = new Permisos();
            permisos.PermisosId = permisosId;
            permisos.Funcion = funcion;
            permisos.Usuario = usuario;
            permisos.Valor = valor;
            return permisos;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PermisosId {
            get {
                return _PermisosId;
            }
            set {
                if (_PermisosId != value) {
                    ReportPropertyChanging("PermisosId");
                    _PermisosId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PermisosId");
                }
            }
        }
        private int _PermisosId;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Funcion {
            get {
                return _Funcion;
            }
            set {
                ReportPropertyChanging("Funcion");
                _Funcion = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Funcion");
            }
        }
        private int _Funcion;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Usuario {
            get {
                return _Usuario;
            }
            set {
                ReportPropertyChanging("Usuario");
                _Usuario = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Usuario");
            }
        }
        private int _Usuario;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Valor {
            get {
                return _Valor;
            }
            set {
                ReportPropertyChanging("Valor");
                _Valor = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Valor");
            }
        }
        private int _Valor;
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Permisos_Funcion_Funcion_Id", "Funcion")]
        public Funcion Funcion1 {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion").Value = value;
            }
        }
        /// <summary>
        /// No documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Funcion> Funcion1Reference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion", value);
                }
            }
        }
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Permisos_Usuario_Usuario_Id", "Usuario")]
        public Usuario Usuario1 {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario").Value = value;
            }
        }
        /// <summary>
        /// No documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Usuario> Usuario1Reference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario", value);
                }
            }
        }

        #endregion

    }
    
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DetalleCompra>("electrondbModel.FK_detallecompra_idprecio_precio_id", "DetalleCompra");
            }
            set {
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto").Value;
            }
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
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto", value);
                }
            }
        }

        #endregion

    }
}
