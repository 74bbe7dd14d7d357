/*
 * Maps the Opciones entity of electrondbModel as a key/value row. It has an integer key plus
 * nullable KeyName and Value strings, and no navigation properties. Setters report each write to
 * the change tracker, and CreateOpciones fills in only the key, leaving both strings null.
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
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Opciones")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Opciones : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Opciones object.
        /// </summary>
        /// <param name="opcionesId">Initial value of the OpcionesId property.</param>
        public static Opciones CreateOpciones(int opcionesId) {
            // Example: CreateOpciones(4) yields an entity with OpcionesId 4 and with KeyName and
            // Value both null, which their nullable mapping accepts.
            Opciones opciones = new Opciones();
            opciones.OpcionesId = opcionesId;
            return opciones;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int OpcionesId {
            get {
                return _OpcionesId;
            }
            set {
                // The guard skips notifications when the key is unchanged. For example, assigning
                // 0 to a new instance does nothing, because the field already defaults to 0.
                if (_OpcionesId != value) {
                    ReportPropertyChanging("OpcionesId");
                    _OpcionesId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("OpcionesId");
                }
            }
        }
        private int _OpcionesId;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string KeyName {
            get {
                return _KeyName;
            }
            set {
                ReportPropertyChanging("KeyName");
                // With the nullable mapping, null passes through. No emptiness, length or
                // uniqueness check on the name happens in this class.
                _KeyName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("KeyName");
            }
        }
        private string _KeyName;
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Value {
            get {
                return _Value;
            }
            set {
                ReportPropertyChanging("Value");
                // The value is stored as text whatever it represents, and any parsing is left to
                // callers. Every assignment notifies the tracker, since there is no equality
                // guard.
                _Value = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
            }
        }
        private string _Value;
    
        #endregion

    }
}
