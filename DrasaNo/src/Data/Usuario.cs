/*
 * Maps the Usuario entity of electrondbModel onto an Entity Framework EntityObject. Only UsuarioId
 * and Estado are non-nullable; the string fields and TipoUsuario accept null. Each setter reports
 * its edit to the context's change tracker. Through the RelationshipManager, a Usuario links to
 * many Compra and Permisos rows and to one Estado and one TipoUsuario. For those two links, the
 * int properties hold the key numbers and the properties suffixed 1 resolve the entities.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
namespace DrasaNo.Data
{
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Usuario")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Usuario : EntityObject
    {
        /// <summary>
        /// Sets just the two non-nullable values. For example, CreateUsuario(10, 1) gives UsuarioId
        /// 10 and Estado 1, with Rut, NombreUsuario, Password, Email and TipoUsuario all null.
        /// </summary>
        public static Usuario CreateUsuario(int usuarioId, int estado)
        {
            Usuario usuario = new Usuario();
            usuario.UsuarioId = usuarioId;
            usuario.Estado = estado;
            return usuario;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int UsuarioId
        {
            get
            {
                return this._UsuarioId;
            }
            set
            {
                // Only this key setter skips notifications when the value is unchanged; the other
                // scalar setters always report.
                if (this._UsuarioId != value)
                {
                    this.ReportPropertyChanging("UsuarioId");
                    this._UsuarioId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("UsuarioId");
                }
            }
        }
        private int _UsuarioId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Rut
        {
            get
            {
                return this._Rut;
            }
            set
            {
                this.ReportPropertyChanging("Rut");
                // Passing true lets SetValidValue accept null. NombreUsuario, Password and Email
                // follow the same pattern below.
                this._Rut = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Rut");
            }
        }
        private global::System.String _Rut;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NombreUsuario
        {
            get
            {
                return this._NombreUsuario;
            }
            set
            {
                this.ReportPropertyChanging("NombreUsuario");
                this._NombreUsuario = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("NombreUsuario");
            }
        }
        private global::System.String _NombreUsuario;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                this.ReportPropertyChanging("Password");
                this._Password = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Password");
            }
        }
        private global::System.String _Password;
        /// <summary>
        /// Nullable key number on the FK_Usuario_Tipousuario_Tipousuario_Id relationship;
        /// TipoUsuario1 resolves the entity behind it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> TipoUsuario
        {
            get
            {
                return this._TipoUsuario;
            }
            set
            {
                this.ReportPropertyChanging("TipoUsuario");
                // The Nullable<int> overload of SetValidValue passes null through, so a user may
                // have no TipoUsuario.
                this._TipoUsuario = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TipoUsuario");
            }
        }
        private Nullable<int> _TipoUsuario;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                this.ReportPropertyChanging("Email");
                this._Email = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Email");
            }
        }
        private global::System.String _Email;
        /// <summary>
        /// Non-nullable key number on FK_Usuario_Activo_Estado_Id; Estado1 gives the entity itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Estado
        {
            get
            {
                return this._Estado;
            }
            set
            {
                // No equality check is made, so assigning the same Estado still raises both
                // notifications.
                this.ReportPropertyChanging("Estado");
                this._Estado = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Estado");
            }
        }
        private int _Estado;

        #region Navigation Properties

        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_usuario_usuario_id", "Compra")]
        public EntityCollection<Compra> Compra
        {
            get
            {
                // Returns the Compra rows linked to this user through
                // FK_compra_usuario_usuario_id.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Compra>("electrondbModel.FK_compra_usuario_usuario_id", "Compra");
            }
            set
            {
                // Assigning null is ignored and does not clear the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Compra>("electrondbModel.FK_compra_usuario_usuario_id", "Compra", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Usuario_Activo_Estado_Id", "Estado")]
        public Estado Estado1
        {
            get
            {
                // Value is null when the related Estado hasn't been loaded or set. Assigning Value
                // through the setter relinks this user on that relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Estado").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Estado").Value = value;
            }
        }
        [DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<Estado> Estado1Reference
        {
            get
            {
                // Exposes the EntityReference for Load or EntityKey access, hidden from designers
                // by Browsable(false).
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Estado");
            }
            set
            {
                // A null reference is ignored, so the current link stays.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Estado>("electrondbModel.FK_Usuario_Activo_Estado_Id", "Estado", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Permisos_Usuario_Usuario_Id", "Permisos")]
        public EntityCollection<Permisos> Permisos
        {
            get
            {
                // Returns the Permisos rows on the many side of FK_Permisos_Usuario_Usuario_Id.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Permisos>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Permisos");
            }
            set
            {
                // Assigning null is skipped and the existing collection is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Permisos>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Permisos", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Usuario_Tipousuario_Tipousuario_Id", "TipoUsuario")]
        public TipoUsuario TipoUsuario1
        {
            get
            {
                // Value is null when the TipoUsuario hasn't been loaded, or when the nullable key
                // is empty and no entity was set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TipoUsuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "TipoUsuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TipoUsuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "TipoUsuario").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TipoUsuario> TipoUsuario1Reference
        {
            get
            {
                // Gives the EntityReference itself so callers can Load it or read its EntityKey.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TipoUsuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "TipoUsuario");
            }
            set
            {
                // Assigning null is ignored and the current reference is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TipoUsuario>("electrondbModel.FK_Usuario_Tipousuario_Tipousuario_Id", "TipoUsuario", value);
                }
            }
        }

        #endregion

    }
}
