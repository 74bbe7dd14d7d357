/*
 * Maps the SubcategoriaProducto entity of electrondbModel onto an Entity Framework EntityObject.
 * Its three scalar values are all non-nullable, so the factory takes each one. Setters report
 * edits to the context's change tracker. Through the RelationshipManager it links upward to one
 * CategoriaProducto and downward to many Producto rows. IdCategoria is the scalar key number on
 * that upward link, and CategoriaProducto resolves the entity itself.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
namespace DrasaNo.Data
{
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="SubcategoriaProducto")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class SubcategoriaProducto : EntityObject
    {
        /// <summary>
        /// Fills every required value. For example, CreateSubcategoriaProducto(3, 1, "x") gives
        /// IdSubcategoria 3, IdCategoria 1 and NombreSubcategoria "x". A null name makes the
        /// NombreSubcategoria setter throw before the object is returned.
        /// </summary>
        public static SubcategoriaProducto CreateSubcategoriaProducto(int idSubcategoria, int idCategoria, global::System.String nombreSubcategoria)
        {
            SubcategoriaProducto subcategoriaProducto = new SubcategoriaProducto();
            subcategoriaProducto.IdSubcategoria = idSubcategoria;
            subcategoriaProducto.IdCategoria = idCategoria;
            subcategoriaProducto.NombreSubcategoria = nombreSubcategoria;
            return subcategoriaProducto;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdSubcategoria
        {
            get
            {
                return this._IdSubcategoria;
            }
            set
            {
                // Setting the key to its current value skips both notifications.
                if (this._IdSubcategoria != value)
                {
                    this.ReportPropertyChanging("IdSubcategoria");
                    this._IdSubcategoria = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("IdSubcategoria");
                }
            }
        }
        private int _IdSubcategoria;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdCategoria
        {
            get
            {
                return this._IdCategoria;
            }
            set
            {
                // No equality check is made, so the same number assigned twice still reports a
                // change each time.
                this.ReportPropertyChanging("IdCategoria");
                this._IdCategoria = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdCategoria");
            }
        }
        private int _IdCategoria;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NombreSubcategoria
        {
            get
            {
                return this._NombreSubcategoria;
            }
            set
            {
                this.ReportPropertyChanging("NombreSubcategoria");
                // Passing false makes SetValidValue reject null with a ConstraintException,
                // enforcing IsNullable=false.
                this._NombreSubcategoria = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("NombreSubcategoria");
            }
        }
        private global::System.String _NombreSubcategoria;

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_subcategoriaproducto_categoriaproducto_idcategoria", "CategoriaProducto")]
        [SoapIgnoreAttribute()]
        public CategoriaProducto CategoriaProducto
        {
            get
            {
                // Value is null when the related CategoriaProducto hasn't been loaded or set;
                // assigning Value through the setter relinks this row on the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CategoriaProducto>("electrondbModel.FK_subcategoriaproducto_categoriaproducto_idcategoria", "CategoriaProducto").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CategoriaProducto>("electrondbModel.FK_subcategoriaproducto_categoriaproducto_idcategoria", "CategoriaProducto").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CategoriaProducto> CategoriaProductoReference
        {
            get
            {
                // Gives the EntityReference itself for Load or EntityKey access. It is hidden from
                // designers by Browsable(false).
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CategoriaProducto>("electrondbModel.FK_subcategoriaproducto_categoriaproducto_idcategoria", "CategoriaProducto");
            }
            set
            {
                // Assigning null is ignored, so the existing reference stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CategoriaProducto>("electrondbModel.FK_subcategoriaproducto_categoriaproducto_idcategoria", "CategoriaProducto", value);
                }
            }
        }
        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_producto_subcategoriaproducto_idsubcategoria", "Producto")]
        public EntityCollection<Producto> Producto
        {
            get
            {
                // Returns the Producto rows that point at this subcategory through
                // FK_producto_subcategoriaproducto_idsubcategoria.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Producto>("electrondbModel.FK_producto_subcategoriaproducto_idsubcategoria", "Producto");
            }
            set
            {
                // Assigning null leaves the current collection untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Producto>("electrondbModel.FK_producto_subcategoriaproducto_idsubcategoria", "Producto", value);
                }
            }
        }

        #endregion

    }
}
