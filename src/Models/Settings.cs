/*
 * XML-serializable settings model: a Settings root holds Setting elements, and each Setting
 * carries Name, Type, Xaml and Value attributes plus StringItem children with a Value attribute,
 * all in one XML namespace. The constructors create empty collections, so callers can add items
 * without null checks. Each setter assigns only when the field is null or the new value differs by
 * Equals.
 */
namespace MathRocks.Models
{
	using System.Xml.Serialization;
	using System.Collections.ObjectModel;

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.schemas.example/schemas")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.schemas.example/schemas", IsNullable=false)]
	public class Settings {
		
		private ObservableCollection<Setting> settingField;
        /// <summary>
        /// The collection exists before deserialization, so an empty Settings element gives an
        /// empty list rather than null.
        /// </summary>
        public Settings() { settingField = new ObservableCollection<Setting>();}
		[System.Xml.Serialization.XmlElementAttribute("Setting", Order = 0)]
		public ObservableCollection<Setting> Setting {
			get {
				return this.settingField;
			}
			set {
				// ObservableCollection compares by reference here, so another instance with the
				// same items still replaces the field, and assigning null over a set value also
				// replaces it.
				if ((this.settingField == null)
						|| (this.settingField.Equals(value) != true)) {
					this.settingField = value;
				}
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.schemas.example/schemas")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.schemas.example/schemas", IsNullable=true)]
    public class Setting
    {

        private ObservableCollection<StringItem> stringItemField;

        private string nameField;

        private eDataType typeField;

        private string xamlField;

        private string valueField;

        public Setting() { stringItemField = new ObservableCollection<StringItem>(); }
        [System.Xml.Serialization.XmlElementAttribute("StringItem", Order = 0)]
        public ObservableCollection<StringItem> StringItem {
            get { return this.stringItemField; }
            set {
                if ((this.stringItemField == null) || (this.stringItemField.Equals(value) != true)) {this.stringItemField = value;}
            }
        }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				if ((this.nameField == null)
						|| (this.nameField.Equals(value) != true)) {
					this.nameField = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public eDataType Type {
			get {
				return this.typeField;
			}
			set {
				// An enum has no null case, so only inequality is checked.
				if ((this.typeField.Equals(value) != true)) {
					this.typeField = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Xaml {
			get {
				return this.xamlField;
			}
			set {
				if ((this.xamlField == null)
						|| (this.xamlField.Equals(value) != true)) {
					this.xamlField = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value {
			get {
				return this.valueField;
			}
			set {
				if ((this.valueField == null)
						|| (this.valueField.Equals(value) != true)) {
					this.valueField = value;
				}
			}
		}
	}

	/// <summary>
	/// StringItem elements appear only inside a Setting, in the order given by Order = 0.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.schemas.example/schemas", IsNullable = true)]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.schemas.example/schemas")]
	public class StringItem {
		
		private string valueField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value {
			get {
				return this.valueField;
			}
			set {
				if ((this.valueField == null)
						|| (this.valueField.Equals(value) != true)) {
					this.valueField = value;
				}
			}
		}
	}
}
