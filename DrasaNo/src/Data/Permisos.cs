/*
 * Maps the Permisos entity, which links a Funcion and a Usuario and carries an int Valor. The
 * scalar ints Funcion and Usuario sit beside the navigation properties Funcion1 and Usuario1.
 * Those navigation properties resolve through the RelationshipManager on
 * FK_Permisos_Funcion_Funcion_Id and FK_Permisos_Usuario_Usuario_Id; the first is the same
 * association exposed as Funcion.Permisos. Scalar setters report each edit to the Entity Framework
 * change tracker. CreatePermisos fills all four non-nullable scalars.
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Permisos")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Permisos : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Creates a new Permisos object.
        /// </summary>
        /// <param name="permisosId">Initial value of the PermisosId property.</param>
        /// <param name="funcion">Initial value of the Funcion property.</param>
        /// <param name="usuario">Initial value of the Usuario property.</param>
        /// <param name="valor">Initial value of the Valor property.</param>
        public static Permisos CreatePermisos(global::System.Int32 permisosId, global::System.Int32 funcion, global::System.Int32 usuario, global::System.Int32 valor)
        {
            // For example, CreatePermisos(0, 2, 5, 1) gives Funcion 2, Usuario 5 and Valor 1; the
            // key stays 0 and raises no notification because it equals the default.
            Permisos permisos = new Permisos();
            permisos.PermisosId = permisosId;
            permisos.Funcion = funcion;
            permisos.Usuario = usuario;
            permisos.Valor = valor;
            return permisos;
        }

        #endregion Factory Method

        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key that identifies the row in the context.
        /// </summary>
        private global::System.Int32 _PermisosId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PermisosId
        {
            get
            {
                return _PermisosId;
            }
            set
            {
                // An equal key skips notifications; a different value goes through
                // ReportPropertyChanging, where the framework rejects key changes on an attached
                // entity.
                if (_PermisosId != value)
                {
                    this.ReportPropertyChanging("PermisosId");
                    _PermisosId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PermisosId");
                }
            }
        }

        /// <summary>
        /// Int column beside the Funcion1 navigation property; no code in this class keeps the two
        /// consistent.
        /// </summary>
        private global::System.Int32 _Funcion;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Funcion
        {
            get
            {
                return _Funcion;
            }
            set
            {
                // Reports unconditionally, so assigning the same number is still seen as a change.
                this.ReportPropertyChanging("Funcion");
                _Funcion = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Funcion");
            }
        }

        /// <summary>
        /// Int column beside Usuario1, with the same lack of synchronization as Funcion.
        /// </summary>
        private global::System.Int32 _Usuario;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Usuario
        {
            get
            {
                return _Usuario;
            }
            set
            {
                // Same unconditional notification pair as Funcion.
                this.ReportPropertyChanging("Usuario");
                _Usuario = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Usuario");
            }
        }

        /// <summary>
        /// Valor's meaning is not defined here; any int is accepted, including 0 and negatives.
        /// </summary>
        private global::System.Int32 _Valor;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Valor
        {
            get
            {
                return _Valor;
            }
            set
            {
                // Reported even when unchanged, as with the other non-key ints.
                this.ReportPropertyChanging("Valor");
                _Valor = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Valor");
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
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Permisos_Funcion_Funcion_Id", "Funcion")]
        public Funcion Funcion1
        {
            // Returns the related Funcion, or null when the reference holds none, for example
            // before it is loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion").Value;
            }
            // Assigning a Funcion relates this row to it, and the framework also adds this row to
            // that Funcion's Permisos collection; assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Funcion> Funcion1Reference
        {
            // Exposes the EntityReference so callers can Load it or check IsLoaded before reading
            // Funcion1; Browsable(false) hides it from designers.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is attached through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Permisos_Usuario_Usuario_Id", "Usuario")]
        public Usuario Usuario1
        {
            // Returns the related Usuario on FK_Permisos_Usuario_Usuario_Id, or null when nothing
            // is loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario").Value;
            }
            // Assigning re-points this row to another Usuario; null clears the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Usuario> Usuario1Reference
        {
            // Returns the EntityReference for loading or inspecting the Usuario end.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario");
            }
            set
            {
                // As with Funcion1Reference, null is ignored and only a non-null reference is
                // initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario", value);
                }
            }
        }

        #endregion Navigation Properties
    }
    
    #endregion Entities
}
