using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml.Linq;
using System.Xml.Serialization;
using i18n;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Rules;
using ZenmeBex.Web.Helpers.Xerox;
using Castle.Windsor;
using System.Threading;

namespace ZenmeBex.Web.Helpers
{
    //Inherit everything from original WS class
    [WebService(Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Services.Protocols.SoapDocumentServiceAttribute(System.Web.Services.Description.SoapBindingUse.Literal, System.Web.Services.Protocols.SoapParameterStyle.Bare, RoutingStyle = System.Web.Services.Protocols.SoapServiceRoutingStyle.RequestElement)]
    public class JobLimit : JobLimitsDeviceClientServerService
    {
        #region CONST

        private const string ReleaseState = "Release";
        private const string HoldState = "Hold";
        private const string RejectState = "Reject";
        private const string SystemUser = "System User";

        #endregion

        #region FIELD

        private AuthenticationHandshake _session;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly I18NSession _localization = new I18NSession();

        #endregion

        #region CONSTRUCTORS

        public JobLimit()
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
        }

        #endregion

        #region METHODS

        private string _(string text)
        {
            if (_session == null)
            {
                _log.Warn("Session is null. Unknown language.");
                return text;
            }

            // Localization MUST be null-pointer safe.
            var txt = _localization?.GetText(_session.Languages, text) ?? text;
            if (_session.RemoveDiacritics && !string.IsNullOrEmpty(txt))
                txt = StringUtils.RemoveDiacritics(txt);

            return txt;
        }

        private IWindsorContainer IoCContainer => ((IContainerAccessor)HttpContext.Current.ApplicationInstance).Container;

        private Device LoadDevice()
        {
            var deviceAddr = Context.Request.UserHostAddress;
            var deviceRepository = IoCContainer.Resolve<IDeviceRepository>();

            Device device = null;
            try
            {
                device = deviceRepository.GetByIp(deviceAddr, true);
            }
            catch (Exception e)
            {
                _log.Warn($"Exception during device loading: {e.Message}");
            }

            return device;
        }
        #endregion

        #region OVERRIDEN METHODS

        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/JobLimitsDeviceClient/1/JobApproval", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: XmlElement("JobApprovalResponse", Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
        public override JobApprovalResponseType JobApproval([XmlElement(Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")] JobApprovalRequestType JobApprovalRequest)
        {
            _log.Trace("JobLimitsAppServer.JobApproval() called.");
            var returnResponse = new JobApprovalResponseType();
            var jobApprovalRespPayload = new JobApprovalResponsePayload();
            var sw = new StringWriter();
            var jobApprovalRespSerializer = new System.Xml.Serialization.XmlSerializer(typeof(JobApprovalResponsePayload));
            Device device = null;

            try
            {
                var reqStr = JobApprovalRequest.JobLimitsDeviceClientSchema_JobApprovalRequestPayload;
                var jobApprovalReqSerializer = new System.Xml.Serialization.XmlSerializer(typeof(JobApprovalRequestPayload));
                var reader = new StringReader(reqStr);
                var requestPayload = (JobApprovalRequestPayload)jobApprovalReqSerializer.Deserialize(reader);

                var deviceAddr = HttpContext.Current.Request.UserHostAddress;

                var informationScreenInfo = new InformationalScreenInfo();
                var token = Guid.NewGuid().ToString("N").Substring(0, 16);
                jobApprovalRespPayload.JobToken_Char16 = token;

                var jobId = requestPayload.JobIdentifier.JobIdentifierString;
                var jobIdType = requestPayload.JobIdentifier.JobIdentifierType;
                var jobType = requestPayload.JobType;
                var originUser = requestPayload.JobOriginatingUserName;

                IList<Accounting> accountingList = null;
                JobType zenmeBexJobType = 0;
                if (requestPayload.JobEstimationDetails != null)
                {
                    _log.Trace($"JobType : {requestPayload.JobType}");
                    switch (requestPayload.JobEstimationDetails.JobEstimationType)
                    {
                        // The device will send one based on only one feature being active.
                        case "CopyJobEstimation":
                            if (requestPayload.JobEstimationDetails.CopyJobEstimation != null)
                                accountingList = ParsePageset(requestPayload.JobEstimationDetails.CopyJobEstimation.PageSet);
                            zenmeBexJobType = JobType.Copy;

                            break;
                        case "PrintJobEstimation":
                            if (requestPayload.JobEstimationDetails.PrintJobEstimation != null)
                                accountingList =
                                    ParsePageset(requestPayload.JobEstimationDetails.PrintJobEstimation.PageSet);
                            zenmeBexJobType = JobType.Print;

                            break;
                        case "ScanJobEstimation":
                            if (requestPayload.JobEstimationDetails.ScanJobEstimation != null)
                                accountingList = ParseScanPageset(
                                    requestPayload.JobEstimationDetails.ScanJobEstimation.ScanPageSet);
                            zenmeBexJobType = JobType.Scan; // fax or email also

                            break;

                    }
                }

                var color = accountingList != null && accountingList.Any(e => e.ReducedColourImpression > 0 || e.StandardColourImpression > 0);

                _log.Trace(string.Join(", ", requestPayload.AcctInfo.Select(a => $"{a.AcctAttrName} : {a.AcctAttrValue}")));

                var proceedState = ReleaseState;

                var groupRepository = IoCContainer.Resolve<IGroupRepository>();
                var copyRepository = IoCContainer.Resolve<ICopyRepository>();
                var userRepository = IoCContainer.Resolve<IUserRepository>();
                var authService = IoCContainer.Resolve<IAuthenticationService>();

                User user = null;
                device = LoadDevice();

                _session = AuthHelper.Get(deviceAddr);

                if (zenmeBexJobType == JobType.Print)
                {
                    var copyId = ParseCopyIdFromAccounting(requestPayload.AcctInfo);
                    if (copyId > 0)
                    {
                        var copy = copyRepository.All(e => e.User).FirstOrDefault(e => e.Id == copyId);
                        if (copy != null)
                        {
                            user = copy.User;
                        }
                    }
                    else
                    {
                        var name = jobId.Substring(jobId.IndexOf(":", StringComparison.InvariantCulture)+1);
                        var copy = device == null ? null : copyRepository.All(e => e.User).OrderByDescending(e => e.Id)
                            .FirstOrDefault(e => e.Name == name && e.Device.Id == device.Id && e.State == CopyState.Printing);

                        if (copy != null)
                        {
                            user = copy.User;
                        }
                        else if (VerifyLoggedUser(requestPayload.AcctInfo, _session))
                        {
                            user = _session.User;
                        }
                    }
                }
                else
                {
                    var userId = ParseUserId(requestPayload.AcctInfo);
                    if (userId > 0)
                    {
                        user = authService.Login(userId);
                    }
                }

                var ret = false;
                if (user != null)
                {
                    var groupEvaluator = new GroupEvaluate(user, groupRepository.Get(1));

                    switch (zenmeBexJobType)
                    {
                        case JobType.Print:
                            ret = groupEvaluator.ShouldPrint();
                            break;
                        case JobType.Copy:
                            ret = groupEvaluator.ShouldCopy();
                            break;
                        case JobType.Scan:
                            ret = groupEvaluator.ShouldScan();
                            break;
                    }
                    ret &= !color || groupEvaluator.ShouldUseColor();
                }

                var ruleSet = RuleHolder.Instance.ReleaseJobRules.RuleSet;
                if (ruleSet != null && ruleSet.Rules.Count > 0)
                {
                    var ruleContext = new ReleaseJobRuleContext()
                    {
                        User = user,
                        Device = device,
                        JobType = JobTypeHelper.Parse(jobType),
                        Consumption =
                            RuleHolder.Instance.HasConsumptionCondition(RuleContext.ReleaseJob) ? userRepository.GetMonthConsumption(user) : Consumption.Empty,
                        Accountings = accountingList
                    };

                    RuleHolder.Instance.Execute(ruleContext);

                    if (ruleContext.Reject)
                    {
                        proceedState = RejectState;
                    }
                }

                if (!ret)
                    proceedState = RejectState;

                //device is waiting less then 3 secounds the device
                var timeout = JobApprovalRequest.ApplicationTimeout;
                var showResponse = false;
                if (timeout < 3)
                {
                    jobApprovalRespPayload.ProceedState = HoldState;

                    informationScreenInfo.InformationScreenTitleText = "ZenmeBex - Hold Job";
                    informationScreenInfo.InformationScreenBodyText = $"The ZenmeBex Server cannot respond within {timeout} seconds. The server will respond later to proceed with the job.";

                    showResponse = true;
                    var thread = new Thread(() =>
                    {
                        try
                        {
                            Proceed(requestPayload.AcctInfo, jobId, jobIdType, jobType, deviceAddr, token, proceedState);
                        }
                        catch (Exception ex)
                        {
                            _log.Error($"JobLimitsServer : Proceed(), exception : {ex.Message}");
                        }
                    });
                    thread.Start();
                }
                else
                {
                    if (proceedState == RejectState)
                    {
                        informationScreenInfo.InformationScreenTitleText = $"ZenmeBex";
                        informationScreenInfo.InformationScreenBodyText = $"{_("You have insufficient rights for this operation. Please contact your administrator.")}";
                        showResponse = true;
                    }

                    jobApprovalRespPayload.ProceedState = proceedState;
                }

                jobApprovalRespPayload.InformationalScreenInfo = showResponse && originUser != SystemUser ? informationScreenInfo : null;
                returnResponse.JobLimitsDeviceClientSchema_JobApprovalResponsePayload =
                    PrepareResponse(device, jobApprovalRespPayload, jobApprovalRespSerializer);

                return returnResponse;
            }
            catch (Exception e)
            {
                _log.Error($"JobLimitsServer : JobApproval(), exception : {e.Message}");
                jobApprovalRespPayload.ProceedState = RejectState;

                returnResponse.JobLimitsDeviceClientSchema_JobApprovalResponsePayload =
                    PrepareResponse(device, jobApprovalRespPayload, jobApprovalRespSerializer);

                return returnResponse;
            }

        }

        private long ParseUserId(AcctInfo[] acctInfo)
        {
            return ParseIdFromAccounting(acctInfo, "XRX_USERID", "OD:");
        }

        private long ParseCopyIdFromAccounting(AcctInfo[] acctInfo)
        {
            return ParseIdFromAccounting(acctInfo, "XRX_USERID", "ODC:");
        }

        /// <summary>
        /// If not found, 0 is returned.
        /// </summary>
        private long ParseIdFromAccounting(AcctInfo[] acctInfo, string xrxKey, string odKey)
        {
            long copyId = 0;
            var ret = acctInfo.FirstOrDefault(e => e.AcctAttrName == xrxKey)?.AcctAttrValue;
            if (ret != null && ret.StartsWith(odKey))
            {
                copyId = Int64.Parse(ret.Substring(odKey.Length));
            }
            return copyId;
        }

        private bool VerifyLoggedUser(AcctInfo[] acctInfo, AuthenticationHandshake _session)
        {
            var result = false;

            if (_session != null)
            {
                var xrxAcctId = acctInfo.FirstOrDefault(e => e.AcctAttrName == "XRX_ACCTID")?.AcctAttrValue;
                var xrxUserId = acctInfo.FirstOrDefault(e => e.AcctAttrName == "XRX_USERID")?.AcctAttrValue;

                long id;
                result = !string.IsNullOrEmpty(xrxAcctId) && xrxAcctId == "ZenmeBex" &&
                         !string.IsNullOrEmpty(xrxUserId) && Int64.TryParse(xrxUserId, out id) &&
                         id == _session.User.Id;
            }

            return result;
        }

        private IList<Accounting> ParseScanPageset(ScanPageSet[] pageSet)
        {
            var accountingList = new List<Accounting>();

            if (pageSet != null)
            {
                foreach (var el in pageSet)
                {
                    long colorA4Count = 0;
                    long bwA4Count = 0;
                    long bwA3Count = 0;

                    var imageSize = el.ImageCol.ImageSize;
                    var format = PaperFormatHelper.ParseJba(string.Format("{0} X {1}", imageSize.XDimension / 100, imageSize.YDimension / 100));
                    if (el.ImageCountSpecified)
                        bwA3Count += el.ImageCount;
                    if (el.numOfBWImagesSpecified)
                        bwA4Count += el.numOfBWImages;
                    if (el.numOfColorImagesSpecified)
                        bwA4Count += el.numOfColorImages;

                    var acc = new Accounting(format, (int)bwA4Count, 0, (int)colorA4Count, (int)bwA3Count);
                    accountingList.Add(acc);
                }
            }

            return accountingList;
        }

        private IList<Accounting> ParsePageset(PageSet[] pageSet)
        {
            var accountingList = new List<Accounting>();

            if (pageSet != null)
            {
                foreach (var el in pageSet)
                {
                    long colorCount = 0;
                    long bwA3Count = 0;
                    long bwA4Count = 0;

                    var mediaSize = el.MediaCol.MediaSize;
                    var format = PaperFormatHelper.ParseJba(string.Format("{0} X {1}", mediaSize.XDimension / 100, mediaSize.YDimension / 100));
                    if (el.numOfColorImpressionsThisMediaSpecified)
                        colorCount += el.numOfColorImpressionsThisMedia;
                    if (el.numOfT2Level2ImpressionsThisMediaSpecified)
                        colorCount += el.numOfT2Level2ImpressionsThisMedia;
                    if (el.numOfT3Level3ImpressionsThisMediaSpecified)
                        colorCount += el.numOfT3Level3ImpressionsThisMedia;
                    if (el.numOfT3Level2ImpressionsThisMediaSpecified)
                        bwA3Count += el.numOfT3Level2ImpressionsThisMedia;
                    if (el.numOfBWImpressionsThisMediaSpecified)
                        bwA4Count += el.numOfBWImpressionsThisMedia;
                    if (el.numOfT2Level1ImpressionsThisMediaSpecified)
                        bwA4Count += el.numOfT2Level1ImpressionsThisMedia;
                    if (el.numOfT3Level1ImpressionsThisMediaSpecified)
                        bwA4Count += el.numOfT3Level1ImpressionsThisMedia;

                    var acc = new Accounting(format, (int)bwA4Count, (int)bwA3Count, (int)colorCount, (int)el.SheetCount);
                    accountingList.Add(acc);
                }
            }

            return accountingList;

        }

        private string PrepareResponse(Device device, JobApprovalResponsePayload payload, System.Xml.Serialization.XmlSerializer serializer)
        {
            var str = string.Empty;
            var sw = new StringWriter();
            if (device != null && device.IsVersaLink())
            {
                using (var writer = new VersaLinkXmlWriter(sw))
                {
                    var republic = new XmlSerializerNamespaces();
                    republic.Add(string.Empty, "http://www.xerox.com/webservices/JobLimitsDeviceClient/1");

                    serializer.Serialize(writer, payload, republic);
                }
                str = sw.ToString().Replace("<JobApprovalResponsePayload>", "<JobApprovalResponsePayload xmlns=\"http://www.xerox.com/webservices/JobLimitsDeviceClient/1\">");
            }
            else
            {
                serializer.Serialize(sw, payload);
                str = sw.ToString();
            }
            _log.Trace($"JobLimitsServer : JobApproval(), response string : {str}");
            return str;
        }

        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/JobLimitsDeviceClient/1/AccountingLogChange", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: XmlElement("VoidResponse", Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
        public override VoidResponseType AccountingLogChange([XmlElement(Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")] VoidRequestType VoidRequest)
        {
            Console.WriteLine("JobLimitsAppServer:AccountingLogChange() called.");

            return new VoidResponseType();
        }

        #endregion

        #region HELPER METHODS
        private void Proceed(AcctInfo[] acctInfo, string jobId, string jobIdType, string jobType, string deviceAddr, string token, string proceedState)
        {
            Thread.Sleep(20000);
            var jobApprovalUpdateRequest = new JobLimitsAppDevice.JobApprovalUpdateRequestPayload();
            var jobIdentifier = new JobLimitsAppDevice.CTJobIdentifier()
            {
                JobIdentifierString = jobId,
                JobIdentifierType = jobIdType
            };
            jobApprovalUpdateRequest.JobIdentifier = jobIdentifier;
            //token from approval payload
            Console.WriteLine($"token : {jobApprovalUpdateRequest.JobToken_Char16}");
            jobApprovalUpdateRequest.JobToken_Char16 = token;
            jobApprovalUpdateRequest.JobType = jobType;
            jobApprovalUpdateRequest.ProceedState = proceedState; // * MANDATORY *  Either Release or Hold or Reject

            //informational screen info on device UI screen
            var informationScreenInfo = new JobLimitsAppDevice.InformationalScreenInfo();
            if (proceedState.CompareTo(ReleaseState) == 0)
            {
                informationScreenInfo.InformationScreenTitleText = "Job Limits App Server - Release Job";
                informationScreenInfo.InformationScreenBodyText = "You have sufficient fund. " +
                                                                  "JobApprovalUpdate() is " +
                                                                  "called to release the job.";
            }
            else if (proceedState.CompareTo(RejectState) == 0)
            {
                informationScreenInfo.InformationScreenTitleText = "Job Limits App Server - Reject Job";
                informationScreenInfo.InformationScreenBodyText = "You have insufficient fund. " +
                                                                  "JobApprovalUpdate() is " +
                                                                  "called to reject the job.";
            }
            jobApprovalUpdateRequest.InformationalScreenInfo = informationScreenInfo;

            var strWriter = new StringWriter();
            var jobApprovalUpdateReqSerializer = new System.Xml.Serialization.XmlSerializer(typeof(JobLimitsAppDevice.JobApprovalUpdateRequestPayload));
            //Serialize the JobApprovalUpdateRequestPayload into XML
            jobApprovalUpdateReqSerializer.Serialize(strWriter, jobApprovalUpdateRequest);
            string requestStr = strWriter.ToString();
            Console.WriteLine($"Proceed() requestStr : {requestStr}");

            //call the JobApprovalUpdate() API of Job Limits Device Client WS server to release or reject the paused job
            var helper = new JobLimitsAppDevice.JobLimitsDeviceHelper(deviceAddr, 0, false);
            helper.JobApprovalUpdate(requestStr);
        }
        #endregion

        #region Prevelant SSL Check

        public bool SslCheck(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion
    }

    #region PARTNER CLASSES

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable = false)]
    public class schemaVersion
    {
        private short majorVersionField;

        private short minorVersionField;

        private short revisionField;

        public schemaVersion()
        {
            this.majorVersionField = 1;
            this.minorVersionField = 1;
            this.revisionField = 6;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MajorVersion
        {
            get
            {
                return this.majorVersionField;
            }
            set
            {
                this.majorVersionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MinorVersion
        {
            get
            {
                return this.minorVersionField;
            }
            set
            {
                this.minorVersionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short Revision
        {
            get
            {
                return this.revisionField;
            }
            set
            {
                this.revisionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute("JobIdentifier", Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable = false)]
    public class CTJobIdentifier
    {
        private string jobIdentifierTypeField;

        private string jobIdentifierStringField;

        /// <remarks/>
        public string JobIdentifierType
        {
            get
            {
                return this.jobIdentifierTypeField;
            }
            set
            {
                this.jobIdentifierTypeField = value;
            }
        }

        /// <remarks/>
        public string JobIdentifierString
        {
            get
            {
                return this.jobIdentifierStringField;
            }
            set
            {
                this.jobIdentifierStringField = value;
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute("Finishings", Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable = false)]
    public class CTFinishings
    {
        private string stapleFinishingField;

        private string punchFinishingField;

        private string foldFinishingField;

        /// <remarks/>
        public string StapleFinishing
        {
            get
            {
                return this.stapleFinishingField;
            }
            set
            {
                this.stapleFinishingField = value;
            }
        }

        /// <remarks/>
        public string PunchFinishing
        {
            get
            {
                return this.punchFinishingField;
            }
            set
            {
                this.punchFinishingField = value;
            }
        }

        /// <remarks/>
        public string FoldFinishing
        {
            get
            {
                return this.foldFinishingField;
            }
            set
            {
                this.foldFinishingField = value;
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute("ImageCol", Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable = false)]
    public class CTImageCol
    {
        private CTMediaSize imageSizeField;

        private string imageOrientationField;

        /// <remarks/>
        public CTMediaSize ImageSize
        {
            get
            {
                return this.imageSizeField;
            }
            set
            {
                this.imageSizeField = value;
            }
        }

        /// <remarks/>
        public string ImageOrientation
        {
            get
            {
                return this.imageOrientationField;
            }
            set
            {
                this.imageOrientationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute("MediaSize", Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable = false)]
    public class CTMediaSize
    {
        private uint xDimensionField;

        private uint yDimensionField;

        /// <remarks/>
        public uint XDimension
        {
            get
            {
                return this.xDimensionField;
            }
            set
            {
                this.xDimensionField = value;
            }
        }

        /// <remarks/>
        public uint YDimension
        {
            get
            {
                return this.yDimensionField;
            }
            set
            {
                this.yDimensionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute("MediaCol", Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable = false)]
    public class CTMediaCol
    {
        private string mediaTypeField;

        private string mediaColorField;

        private CTMediaSize mediaSizeField;

        private string feedOrientationField;

        /// <remarks/>
        public string MediaType
        {
            get
            {
                return this.mediaTypeField;
            }
            set
            {
                this.mediaTypeField = value;
            }
        }

        /// <remarks/>
        public string MediaColor
        {
            get
            {
                return this.mediaColorField;
            }
            set
            {
                this.mediaColorField = value;
            }
        }

        /// <remarks/>
        public CTMediaSize MediaSize
        {
            get
            {
                return this.mediaSizeField;
            }
            set
            {
                this.mediaSizeField = value;
            }
        }

        /// <remarks/>
        public string FeedOrientation
        {
            get
            {
                return this.feedOrientationField;
            }
            set
            {
                this.feedOrientationField = value;
            }
        }
    }
    #endregion
}
