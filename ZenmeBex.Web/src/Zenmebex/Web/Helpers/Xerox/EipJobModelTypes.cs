/*
 * Declares empty XML-serializable placeholder types for the job model and card reader, so that the
 * types referring to them compile and XmlSerializer can map them. Because they have no members, a
 * present instance serializes as an empty element. On reading, any child content of such an
 * element is skipped as unknown rather than raising an error. The first four types are bound to
 * the eipjobmodel namespace, while cardReaderType is marked anonymous with no namespace of its
 * own. The second namespace block holds the print job ticket, which nests as PrintJobTicket, then
 * JobDescription and JobProcessing, then Output.
 */
namespace ZenmeBex.Web.Helpers {
    // Xerox EIP job model and card data types that the generated files (JobApproval.cs, PrintJobTicket.cs,
    // DataContracts.cs, Xerox/EipService.cs, Xerox/XmlStructs.cs) name but none holds. No caller reads
    // their members.

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public partial class JobInfo {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public partial class CTJobAccountingInfo {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public partial class CTInputTraysCol {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public partial class CTLoginSourceAuthenticatedUser {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class cardReaderType {
    }

}

namespace ZenmeBex.Web.Helpers.Xerox {
    // The print job ticket XeroxProxy sends with InitiatePrintJobURL (its output part is in EipService.cs).

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable=false)]
    public partial class PrintJobTicket {

        /// <summary>
        /// Null unless set, in which case XmlSerializer omits the JobDescription element entirely
        /// instead of writing a nil one, since nothing here asks for nil output.
        /// </summary>
        private PrintJobTicketJobDescription jobDescriptionField;

        /// <summary>
        /// XmlSerializer writes public properties in declaration order, so JobProcessing always
        /// follows JobDescription in the ticket; reordering the properties below changes the XML.
        /// </summary>
        private PrintJobTicketJobProcessing jobProcessingField;

        /// <remarks/>
        public PrintJobTicketJobDescription JobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                // Plain storage with no check; assigning null removes the element from the next
                // serialized ticket.
                this.jobDescriptionField = value;
            }
        }

        /// <remarks/>
        public PrintJobTicketJobProcessing JobProcessing {
            get {
                return this.jobProcessingField;
            }
            set {
                this.jobProcessingField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public partial class PrintJobTicketJobDescription {

        /// <summary>
        /// Job name and originating user are written as element text, so characters such as &lt;
        /// and &amp; are escaped rather than breaking the ticket; a null string omits the element.
        /// </summary>
        private string jobNameField;

        private string jobOriginatingUserNameField;

        /// <remarks/>
        public string JobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }

        /// <remarks/>
        public string JobOriginatingUserName {
            get {
                return this.jobOriginatingUserNameField;
            }
            set {
                this.jobOriginatingUserNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public partial class PrintJobTicketJobProcessing {

        /// <summary>
        /// Null by default, in which case a JobProcessing element that is present serializes with
        /// no Output child.
        /// </summary>
        private PrintJobTicketJobProcessingOutput outputField;

        /// <remarks/>
        public PrintJobTicketJobProcessingOutput Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
            }
        }
    }

}
