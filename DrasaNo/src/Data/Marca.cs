/*
 * Maps the Marca entity: a key, a required Nombre, and the collection of Producto rows linked
 * through FK_producto_marca_marca_id. Scalar setters notify the Entity Framework change tracker
 * around each assignment. CreateMarca takes both the key and the name because Nombre is the only
 * string in these entities that rejects null.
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Marca")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Marca : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Creates a new Marca object.
        /// </summary>
        /// <param name="marcaId">Initial value of the MarcaId property.</param>
        /// <param name="nombre">Initial value of the Nombre property.</param>
        public static Marca CreateMarca(global::System.Int32 marcaId, global::System.String nombre)
        {
            // Both assignments go through the setters, so a null nombre makes the factory throw
            // before it returns.
            Marca marca = new Marca();
            marca.MarcaId = marcaId;
            marca.Nombre = nombre;
            return marca;
        }

        #endregion Factory Method

        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key that identifies the row in the context.
        /// </summary>
        private global::System.Int32 _MarcaId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MarcaId
        {
            get
            {
                return _MarcaId;
            }
            set
            {
                // An unchanged key sends no notifications; a different one reaches
                // ReportPropertyChanging, where the framework blocks key edits on attached
                // entities.
                if (_MarcaId != value)
                {
                    this.ReportPropertyChanging("MarcaId");
                    _MarcaId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("MarcaId");
                }
            }
        }

        /// <summary>
        /// Non-nullable string column, matching IsNullable=false in its attribute.
        /// </summary>
        private global::System.String _Nombre;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Nombre
        {
            get
            {
                return _Nombre;
            }
            set
            {
                this.ReportPropertyChanging("Nombre");
                // Passing false makes SetValidValue throw a ConstraintException on null; because
                // ReportPropertyChanging has already run, the tracker has seen a change start, and
                // the field keeps its old value. An empty string is accepted.
                _Nombre = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Nombre");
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
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_producto_marca_marca_id", "Producto")]
        public EntityCollection<Producto> Producto
        {
            // Returns the Producto rows that refer to this Marca; the collection may be empty
            // simply because it has not been loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Producto>("electrondbModel.FK_producto_marca_marca_id", "Producto");
            }
            set
            {
                // Setting null is ignored; only a non-null collection is wired in.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Producto>("electrondbModel.FK_producto_marca_marca_id", "Producto", value);
                }
            }
        }

        #endregion Navigation Properties
    }
    
    #endregion Entities
}
