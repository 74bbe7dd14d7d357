/*
 * Maps the TipoPago entity of electrondbModel onto an Entity Framework EntityObject, with a key
 * and a required Descripcion. Setters report edits to the context's tracker. Through the
 * RelationshipManager, the Compra collection lists the rows linked by
 * FK_compra_tipopago_tipopago_id.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace DrasaNo.Data
{
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="TipoPago")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class TipoPago : EntityObject
    {
        /// <summary>
        /// Both values are required. A null descripcion makes the Descripcion setter throw, so no
        /// half-built object is returned.
        /// </summary>
        public static TipoPago CreateTipoPago(int tipoPagoId, global::System.String descripcion)
        {
            TipoPago tipoPago = new TipoPago();
            tipoPago.TipoPagoId = tipoPagoId;
            tipoPago.Descripcion = descripcion;
            return tipoPago;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int TipoPagoId
        {
            get
            {
                return this._TipoPagoId;
            }
            set
            {
                // The equality check means re-assigning the current key raises no notifications.
                if (this._TipoPagoId != value)
                {
                    this.ReportPropertyChanging("TipoPagoId");
                    this._TipoPagoId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("TipoPagoId");
                }
            }
        }
        private int _TipoPagoId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Descripcion
        {
            get
            {
                return this._Descripcion;
            }
            set
            {
                this.ReportPropertyChanging("Descripcion");
                // Passing false makes SetValidValue throw on null, which matches IsNullable=false.
                this._Descripcion = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Descripcion");
            }
        }
        private global::System.String _Descripcion;

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_tipopago_tipopago_id", "Compra")]
        public EntityCollection<Compra> Compra
        {
            get
            {
                // The relationship and role names must match the model mapping for the lookup to
                // succeed.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Compra>("electrondbModel.FK_compra_tipopago_tipopago_id", "Compra");
            }
            set
            {
                // Assigning null is ignored instead of clearing the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Compra>("electrondbModel.FK_compra_tipopago_tipopago_id", "Compra", value);
                }
            }
        }

        #endregion

    }
}
