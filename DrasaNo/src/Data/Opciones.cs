/*
 * Maps the Opciones entity: a key plus a nullable KeyName and Value pair, with no navigation
 * properties. Scalar setters notify the Entity Framework change tracker around each assignment.
 * CreateOpciones sets only the key, and this class does not check that KeyName values are unique.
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Opciones")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Opciones : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Creates a new Opciones object.
        /// </summary>
        /// <param name="opcionesId">Initial value of the OpcionesId property.</param>
        public static Opciones CreateOpciones(global::System.Int32 opcionesId)
        {
            // KeyName and Value start as null, which the model allows.
            Opciones opciones = new Opciones();
            opciones.OpcionesId = opcionesId;
            return opciones;
        }

        #endregion Factory Method

        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key that identifies the row in the context.
        /// </summary>
        private global::System.Int32 _OpcionesId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OpcionesId
        {
            get
            {
                return _OpcionesId;
            }
            set
            {
                // Re-assigning the same key is a no-op; only a different value is reported.
                if (_OpcionesId != value)
                {
                    this.ReportPropertyChanging("OpcionesId");
                    _OpcionesId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("OpcionesId");
                }
            }
        }

        /// <summary>
        /// Nullable name column; nothing in this class trims, normalizes or deduplicates it.
        /// </summary>
        private global::System.String _KeyName;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String KeyName
        {
            get
            {
                return _KeyName;
            }
            set
            {
                this.ReportPropertyChanging("KeyName");
                // The true flag accepts null; the setter reports even when the text is unchanged.
                _KeyName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("KeyName");
            }
        }

        /// <summary>
        /// Stored as a string whatever its meaning, so any typed reading is left to callers.
        /// </summary>
        private global::System.String _Value;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                this.ReportPropertyChanging("Value");
                // Accepts null the same way as KeyName.
                _Value = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Value");
            }
        }

        #endregion Primitive Properties
    }
    
    #endregion Entities
}
