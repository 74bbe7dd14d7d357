/*
 * Maps the Permisos entity of the electrondbModel model onto an Entity Framework EntityObject with
 * four required int values, PermisosId being the entity key, and two links to other entities. Each
 * scalar setter writes its private field between ReportPropertyChanging and ReportPropertyChanged,
 * which is how the object's change tracker learns the old and new value. The navigation members
 * keep no fields of their own. Funcion1 and Usuario1 hand back the related entity, and
 * Funcion1Reference and Usuario1Reference hand back the EntityReference behind it, each looked up
 * in the RelationshipManager by relationship name and target role.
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
            // The values go through the public setters, so each assignment is reported as a
            // change. With permisosId 0 the key setter sees the field's default of 0 as the same
            // value and reports nothing for the key, while any other id is reported.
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
                // Writing the key it already holds is skipped, so no notification is raised.
                // Object Services refuses a key change on an entity it tracks, and this check
                // keeps a same-value write from reaching that refusal.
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
                // Unlike the key, there is no equality check here, so assigning the value Funcion
                // already holds still reports it as changing and changed.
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
                // Usuario follows the same pattern as Funcion and puts no range check on the int.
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
                // Returns Value of the EntityReference for relationship
                // FK_Permisos_Funcion_Funcion_Id and role Funcion. This is the same reference
                // Funcion1Reference exposes, so both show one related Funcion.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Funcion>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Funcion").Value;
            }
            // Setting an entity links it over that relationship, and setting null removes the
            // link.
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
                // A null assignment is ignored and the current reference stays. A non-null
                // EntityReference is joined to this entity through InitializeRelatedReference,
                // which lets a reference carried in by DataContract serialization be attached
                // again.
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
                // Uses the same lookup as Funcion1, over FK_Permisos_Usuario_Usuario_Id with role
                // Usuario. It is named Usuario1 because the int property already holds the name
                // Usuario.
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
                // As with Funcion1Reference, null is ignored and a non-null reference is
                // initialized for role Usuario.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("electrondbModel.FK_Permisos_Usuario_Usuario_Id", "Usuario", value);
                }
            }
        }

        #endregion

    }
}
