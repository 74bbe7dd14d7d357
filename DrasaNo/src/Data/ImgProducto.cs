/*
 * Maps the ImgProducto entity: a key, an int ProductoId, optional image bytes in Img, and a
 * reference to the owning Producto through FK_ImgProducto_ProductoId_Producto_ProductoId. Scalar
 * setters notify the Entity Framework change tracker. Img is read through
 * StructuralObject.GetValidValue and written through SetValidValue, unlike the int properties,
 * which return their fields directly. CreateImgProducto sets the two non-nullable ints and leaves
 * Img null.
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="ImgProducto")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ImgProducto : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Creates a new ImgProducto object.
        /// </summary>
        /// <param name="imgId">Initial value of the ImgId property.</param>
        /// <param name="productoId">Initial value of the ProductoId property.</param>
        public static ImgProducto CreateImgProducto(global::System.Int32 imgId, global::System.Int32 productoId)
        {
            // Img is not a factory parameter because it is nullable; the new entity starts with no
            // image.
            ImgProducto imgProducto = new ImgProducto();
            imgProducto.ImgId = imgId;
            imgProducto.ProductoId = productoId;
            return imgProducto;
        }

        #endregion Factory Method

        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key that identifies this row in the context.
        /// </summary>
        private global::System.Int32 _ImgId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ImgId
        {
            get
            {
                return _ImgId;
            }
            set
            {
                // Assigning the current key is a no-op; a new value goes through
                // ReportPropertyChanging, where the framework refuses key edits once the entity is
                // attached.
                if (_ImgId != value)
                {
                    this.ReportPropertyChanging("ImgId");
                    _ImgId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ImgId");
                }
            }
        }

        /// <summary>
        /// Int column beside the Producto navigation property; this class has no code that keeps
        /// the two aligned.
        /// </summary>
        private global::System.Int32 _ProductoId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ProductoId
        {
            get
            {
                return _ProductoId;
            }
            set
            {
                // Notifies even when the value is unchanged, so assigning the same ProductoId is
                // still reported.
                this.ReportPropertyChanging("ProductoId");
                _ProductoId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ProductoId");
            }
        }

        /// <summary>
        /// Raw bytes of the image; this class does not check their size or format.
        /// </summary>
        private global::System.Byte[] _Img;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] Img
        {
            get
            {
                // Editing the returned array in place bypasses the setter, so the tracker records
                // no change; assign a new array to have an edit saved.
                return StructuralObject.GetValidValue(_Img);
            }
            set
            {
                this.ReportPropertyChanging("Img");
                // Passing true allows null, so assigning null removes the image; an empty array is
                // also accepted.
                _Img = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Img");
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
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_ImgProducto_ProductoId_Producto_ProductoId", "Producto")]
        public Producto Producto
        {
            // Returns the related Producto, or null when the reference holds none, for example
            // before it is loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_ImgProducto_ProductoId_Producto_ProductoId", "Producto").Value;
            }
            // Assigning a Producto links this image to it; assigning null drops the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_ImgProducto_ProductoId_Producto_ProductoId", "Producto").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Producto> ProductoReference
        {
            // Returns the EntityReference, so callers can call Load or check IsLoaded before
            // reading Producto.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_ImgProducto_ProductoId_Producto_ProductoId", "Producto");
            }
            set
            {
                // Null is ignored; a non-null reference is attached through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Producto>("electrondbModel.FK_ImgProducto_ProductoId_Producto_ProductoId", "Producto", value);
                }
            }
        }

        #endregion Navigation Properties
    }
    
    #endregion Entities
}
