/*
 * Maps the Provincia entity of the electrondbModel model onto an Entity Framework EntityObject.
 * Each scalar setter wraps its write in ReportPropertyChanging and ReportPropertyChanged so the
 * object context's change tracker records the edit. SetValidValue applies the nullability declared
 * in each attribute. The navigation properties keep no fields of their own; they reach the
 * RelationshipManager by relationship and role name, tying one Provincia to many Comuna rows and
 * to one Region.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
namespace DrasaNo.Data
{
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Provincia")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Provincia : EntityObject
    {
        /// <summary>
        /// Sets only the key and the non-nullable Region, so Nombre stays null. For example,
        /// CreateProvincia(5, 2) gives ProvinciaId 5, Region 2 and Nombre null, and the entity is
        /// not yet attached to any context.
        /// </summary>
        public static Provincia CreateProvincia(int provinciaId, int region)
        {
            Provincia provincia = new Provincia();
            provincia.ProvinciaId = provinciaId;
            provincia.Region = region;
            return provincia;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ProvinciaId
        {
            get
            {
                return this._ProvinciaId;
            }
            set
            {
                // Because of the equality check, assigning the current key again raises no change
                // notifications.
                if (this._ProvinciaId != value)
                {
                    this.ReportPropertyChanging("ProvinciaId");
                    this._ProvinciaId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ProvinciaId");
                }
            }
        }
        private int _ProvinciaId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Nombre
        {
            get
            {
                return this._Nombre;
            }
            set
            {
                this.ReportPropertyChanging("Nombre");
                // Passing true lets SetValidValue accept null, which matches IsNullable=true.
                this._Nombre = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Nombre");
            }
        }
        private global::System.String _Nombre;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Region
        {
            get
            {
                return this._Region;
            }
            set
            {
                // Unlike the key setter, this one has no equality check, so assigning the same
                // number still raises both notifications.
                this.ReportPropertyChanging("Region");
                this._Region = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Region");
            }
        }
        private int _Region;

        #region Navigation Properties

        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Comuna_Provincia_Provincia_Id", "Comuna")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Comuna> Comuna
        {
            get
            {
                // The relationship and role strings must match the names in the model mapping,
                // because the lookup is done by name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Comuna>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Comuna");
            }
            set
            {
                // Assigning null is ignored and does not clear the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Comuna>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Comuna", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Provincia_Region_Region_Id", "Region")]
        public Region Region1
        {
            get
            {
                // Region holds only the key number, while this property gives the related entity.
                // Value is null when that entity hasn't been loaded or set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself for calls such as Load or for reading EntityKey.
        /// Browsable(false) keeps it out of designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Region> Region1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region", value);
                }
            }
        }

        #endregion

    }
}
