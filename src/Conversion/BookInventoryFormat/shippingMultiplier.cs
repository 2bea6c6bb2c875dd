using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace HomeBase.Conversion.BookInventoryFormat
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.soltebex.com/BookListingXml", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltebex.com/BookListingXml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class shippingMultiplier {
        
        private decimal allField;

        private bool allFieldSpecified;

        private decimal internationalstdField;

        private bool internationalstdFieldSpecified;

        private decimal domesticstdField;

        private bool domesticstdFieldSpecified;

        private decimal internationalpriorityField;

        private bool internationalpriorityFieldSpecified;

        private decimal domesticpriorityField;

        private bool domesticpriorityFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal all {
            get {
                return this.allField;
            }
            set {
                this.allField = value;
            }
        }

        [XmlIgnore]
        public bool allSpecified
        {
            get { return this.allFieldSpecified; }
            set { this.allFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal internationalstd {
            get {
                return this.internationalstdField;
            }
            set {
                this.internationalstdField = value;
            }
        }

        [XmlIgnore]
        public bool internationalstdSpecified
        {
            get { return this.internationalstdFieldSpecified; }
            set { this.internationalstdFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal domesticstd {
            get {
                return this.domesticstdField;
            }
            set {
                this.domesticstdField = value;
            }
        }

        [XmlIgnore]
        public bool domesticstdSpecified
        {
            get { return this.domesticstdFieldSpecified; }
            set { this.domesticstdFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal internationalpriority {
            get {
                return this.internationalpriorityField;
            }
            set {
                this.internationalpriorityField = value;
            }
        }

        [XmlIgnore]
        public bool internationalprioritySpecified
        {
            get { return this.internationalpriorityFieldSpecified; }
            set { this.internationalpriorityFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal domesticpriority {
            get {
                return this.domesticpriorityField;
            }
            set {
                this.domesticpriorityField = value;
            }
        }

        [XmlIgnore]
        public bool domesticprioritySpecified
        {
            get { return this.domesticpriorityFieldSpecified; }
            set { this.domesticpriorityFieldSpecified = value; }
        }
    }
}
