/*
 * Maps the TipoUsuario entity of electrondbModel onto an Entity Framework EntityObject, with a key
 * and an optional Descripcion. Setters report each edit to the context's change tracker. Through
 * FK_Usuario_Tipousuario_Tipousuario_Id, the Usuario collection lists the rows whose TipoUsuario
 * points at this one; Usuario.TipoUsuario1 is the other end of that relationship.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace DrasaNo.Data
{
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="TipoUsuario")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class TipoUsuario : EntityObject
    {
        /// <summary>
        /// Sets only the key, so Descripcion stays null until it is assigned.
        /// </summary>
        public static TipoUsuario CreateTipoUsuario(int tipoUsuarioId)
        {
            TipoUsuario tipoUsuario = new TipoUsuario();
            tipoUsuario.TipoUsuarioId = tipoUsuarioId;
            return tipoUsuario;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int TipoUsuarioId
        {
            get
            {
                return this._TipoUsuarioId;
            }
            set
            {
                // Re-assigning the same key raises no change notifications.
                if (this._TipoUsuarioId != value)
                {
                    this.ReportPropertyChanging("TipoUsuarioId");
                    this._TipoUsuarioId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("TipoUsuarioId");
                }
            }
        }
        private int _TipoUsuarioId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Passing true permits null, matching IsNullable=true; notifications fire on every
                // assignment.
                this._Descripcion = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descripcion");
            }
        }
        private global::System.String _Descripcion;

        #region Navigation Properties

        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Usuario_Tipousuario_Tipousuario_Id", "Usuario")]
        public EntityCollection<Usuario> Usuario
        {
            get
            {
                // Returns the many side of the relationship, with this TipoUsuario as the single
                // end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Usuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "Usuario");
            }
            set
            {
                // A null assignment is dropped and the existing collection is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Usuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "Usuario", value);
                }
            }
        }

        #endregion

    }
}
