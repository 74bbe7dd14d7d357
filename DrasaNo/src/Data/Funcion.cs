/*
 * Maps the Funcion entity of electrondbModel: a key, an optional Nombre and Descripcion, and the
 * collection of Permisos rows that refer to it. Scalar setters notify the Entity Framework change
 * tracker around each assignment. The Permisos collection is the opposite end of the association
 * that Permisos.Funcion1 navigates, so both sides resolve through the same association name.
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Funcion")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Funcion : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Creates a new Funcion object.
        /// </summary>
        /// <param name="funcionId">Initial value of the FuncionId property.</param>
        public static Funcion CreateFuncion(global::System.Int32 funcionId)
        {
            // Only the key is required; Nombre and Descripcion start as null, which the model
            // permits.
            Funcion funcion = new Funcion();
            funcion.FuncionId = funcionId;
            return funcion;
        }

        #endregion Factory Method

        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key that the context uses to identify the row.
        /// </summary>
        private global::System.Int32 _FuncionId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FuncionId
        {
            get
            {
                return _FuncionId;
            }
            set
            {
                // An equal value skips both notifications, so re-setting the key on a tracked
                // entity has no effect; a different value is checked by the framework inside
                // ReportPropertyChanging.
                if (_FuncionId != value)
                {
                    this.ReportPropertyChanging("FuncionId");
                    _FuncionId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FuncionId");
                }
            }
        }

        private global::System.String _Nombre;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // The true flag lets null through, so Nombre can be cleared; nothing here checks
                // length or uniqueness.
                _Nombre = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Nombre");
            }
        }

        private global::System.String _Descripcion;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Descripcion
        {
            get
            {
                return _Descripcion;
            }
            set
            {
                this.ReportPropertyChanging("Descripcion");
                // Same nullable handling as Nombre; the setter reports even when the text is
                // unchanged.
                _Descripcion = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descripcion");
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
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Permisos_Funcion_Funcion_Id", "Permisos")]
        public EntityCollection<Permisos> Permisos
        {
            // Returns the Permisos rows linked on FK_Permisos_Funcion_Funcion_Id; adding a
            // Permisos here makes the framework point its Funcion1 at this Funcion, and the
            // reverse also holds.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Permisos>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Permisos");
            }
            set
            {
                // A null assignment is ignored; only a non-null collection is attached through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Permisos>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Permisos", value);
                }
            }
        }

        #endregion Navigation Properties
    }
    
    #endregion Entities
}
