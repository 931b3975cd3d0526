/*
 * Declares, for each asynchronous operation of the EIP clients, a handler delegate and a matching
 * AsyncCompletedEventArgs subclass that carries the outcome of one call. When a call finishes, a
 * client builds the args object through its internal constructor and raises the event with it. The
 * handler reads Error, Cancelled and UserState from the base class, and the raw result array is
 * kept in the private field. A handler that takes one operation's args type cannot be attached to
 * another operation's event, though a method taking the base AsyncCompletedEventArgs fits all of
 * them. Every pair repeats the same shape and differs only in the operation name.
 */
namespace ZenmeBex.Web.Helpers.Xerox {
    // The completion events of the asynchronous calls of the Xerox EIP clients (AccessConfigService,
    // XrxUiConfigurationService, WSPrintServiceService): the generated types these files lack.
    // GetInterfaceVersion serves all three clients, whose answers differ.

    /// <remarks/>
    public delegate void EnumeratePathwayListCompletedEventHandler(object sender, EnumeratePathwayListCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnumeratePathwayListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Raw output values of the finished call, in the order the client hands them over. The
        /// field keeps the same array reference rather than a copy, so the args object and whoever
        /// filled the array share it.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Internal, so only code in this assembly, such as the EIP client proxies, can create
        /// these args; handlers elsewhere only receive them.
        /// </summary>
        internal EnumeratePathwayListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            // The base constructor has already stored exception, cancelled and userState. When an
            // error or cancellation is set, the base's RaiseExceptionIfNecessary throws (a
            // TargetInvocationException wrapping the error, or an InvalidOperationException), so a
            // handler should test Error and Cancelled before trusting results.
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void EnumerateApplicationListCompletedEventHandler(object sender, EnumerateApplicationListCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnumerateApplicationListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// userState is whatever object the caller passed to the Async call. Several pending
        /// EnumerateApplicationList calls on one client all raise the same event, and userState is
        /// how a handler tells them apart.
        /// </summary>
        internal EnumerateApplicationListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetDefaultPathwayCompletedEventHandler(object sender, GetDefaultPathwayCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDefaultPathwayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// results is stored as given, including null; nothing here checks its length or the types
        /// in its slots.
        /// </summary>
        internal GetDefaultPathwayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void SetDefaultPathwayCompletedEventHandler(object sender, SetDefaultPathwayCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetDefaultPathwayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// SetDefaultPathway gets its own args type even though it has the same shape as
        /// GetDefaultPathway, so each event keeps a distinct handler signature.
        /// </summary>
        internal SetDefaultPathwayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetPathwayDefaultApplicationCompletedEventHandler(object sender, GetPathwayDefaultApplicationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPathwayDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// cancelled set to true makes the base report Cancelled; the values in results should then
        /// not be read.
        /// </summary>
        internal GetPathwayDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void SetPathwayDefaultApplicationCompletedEventHandler(object sender, SetPathwayDefaultApplicationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetPathwayDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal SetPathwayDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetDADHDefaultApplicationCompletedEventHandler(object sender, GetDADHDefaultApplicationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDADHDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// This args type matches GetDADHDefaultApplicationCompletedEventHandler only; its Set
        /// counterpart below has a separate pair.
        /// </summary>
        internal GetDADHDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void SetDADHDefaultApplicationCompletedEventHandler(object sender, SetDADHDefaultApplicationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetDADHDefaultApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal SetDADHDefaultApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetInterfaceVersionCompletedEventHandler(object sender, GetInterfaceVersionCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInterfaceVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// One args type serves the GetInterfaceVersion event of all three clients, so a handler
        /// shared by them cannot tell from the type alone which client answered; only sender or
        /// userState can.
        /// </summary>
        internal GetInterfaceVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetAccessConfigInfoCompletedEventHandler(object sender, GetAccessConfigInfoCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAccessConfigInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// The base exposes exception as Error. A null exception with cancelled false is the case
        /// in which RaiseExceptionIfNecessary does nothing and results can be read.
        /// </summary>
        internal GetAccessConfigInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void SetAccessConfigInfoCompletedEventHandler(object sender, SetAccessConfigInfoCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetAccessConfigInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Setter operations report completion through the same results array as the getters; what
        /// it holds depends on the client that fills it.
        /// </summary>
        internal SetAccessConfigInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetAccountingMethodConfigurationCompletedEventHandler(object sender, GetAccountingMethodConfigurationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAccountingMethodConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// GetAccountingMethodConfiguration and SetAccountingMethodConfiguration each have their
        /// own delegate and args pair.
        /// </summary>
        internal GetAccountingMethodConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void SetAccountingMethodConfigurationCompletedEventHandler(object sender, SetAccountingMethodConfigurationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetAccountingMethodConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal SetAccountingMethodConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetAccessConfigurationCompletedEventHandler(object sender, GetAccessConfigurationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAccessConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetAccessConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void SetAccessConfigurationCompletedEventHandler(object sender, SetAccessConfigurationCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetAccessConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// SetAccessConfiguration is a different event from SetAccessConfigInfo; both args types
        /// have the same shape, but a handler typed for one does not fit the other.
        /// </summary>
        internal SetAccessConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void GetApplicationFeatureAccessConfigInfoCompletedEventHandler(object sender, GetApplicationFeatureAccessConfigInfoCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetApplicationFeatureAccessConfigInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// The stored array is handed over untouched, with no unwrapping or casting of the feature
        /// access data it may carry.
        /// </summary>
        internal GetApplicationFeatureAccessConfigInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void SetApplicationFeatureAccessConfigInfoCompletedEventHandler(object sender, SetApplicationFeatureAccessConfigInfoCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetApplicationFeatureAccessConfigInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal SetApplicationFeatureAccessConfigInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <remarks/>
    public delegate void InitiatePrintJobURLCompletedEventHandler(object sender, InitiatePrintJobURLCompletedEventArgs e);

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InitiatePrintJobURLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Completion of the asynchronous InitiatePrintJobURL call, the operation that carries a
        /// PrintJobTicket.
        /// </summary>
        internal InitiatePrintJobURLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            // The array is kept as received; any conversion of its slots is left to whoever reads
            // the field.
            this.results = results;
        }
    }

}
