using System;
using System.Linq;
using ZenmeBex.Contracts.Entities;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ZenmeBex.Web.Helpers.Xerox
{
    #region DeviceInformationJobLimit
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class DeviceInformationJobLimitsInformationalScreenInfo_DeviceSupportedMinLen {
        
        private string informationalScreenTitleText_DeviceSupportedMinLenField;
        
        private string informationalScreenBodyText_DeviceSupportedMinLenField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InformationalScreenTitleText_DeviceSupportedMinLen {
            get {
                return this.informationalScreenTitleText_DeviceSupportedMinLenField;
            }
            set {
                this.informationalScreenTitleText_DeviceSupportedMinLenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InformationalScreenBodyText_DeviceSupportedMinLen {
            get {
                return this.informationalScreenBodyText_DeviceSupportedMinLenField;
            }
            set {
                this.informationalScreenBodyText_DeviceSupportedMinLenField = value;
            }
        }
    }
    
    #endregion

    #region DeviceInformation
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public class DeviceInformationVersion
    {

        private string systemSoftwareField;

        private string uiSoftwareField;

        private string netControllerSoftwareField;

        private InterfaceVersionType eipSoftwareField;

        private DeviceInformationVersionRegistrationWS registrationWSField;

        private DeviceInformationVersionSessionWS sessionWSField;

        private DeviceInformationVersionScanWS scanWSField;

        private DeviceInformationVersionAccessConfigWS accessConfigWSField;

        private DeviceInformationVersionUiConfigWS uiConfigWSField;

        private DeviceInformationVersionConnectivityConfigWS connectivityConfigWSField;

        private DeviceInformationVersionSecurityConfigWS securityConfigWSField;

        private DeviceInformationVersionScanTemplateMgmtWS scanTemplateMgmtWSField;

        private DeviceInformationVersionConvenienceAuthWS convenienceAuthWSField;

        private DeviceInformationVersionCopyWS copyWSField;

        private DeviceInformationVersionMassStorageWS massStorageWSField;

        private DeviceInformationVersionCardReaderWS cardReaderWSField;

        private DeviceInformationVersionJobManagementWS jobManagementWSField;

        private DeviceInformationVersionJobLimitsWS jobLimitsWSField;

        private DeviceInformationVersionJobLimitsDeviceClientWS jobLimitsDeviceClientWSField;

        private DeviceInformationVersionConvenienceAuthClientWS convenienceAuthClientWSField;

        private DeviceInformationVersionOffboxValidationClientWS offboxValidationClientWSField;

        private DeviceInformationVersionSendCardDataDeviceClientWS sendCardDataDeviceClientWSField;

        private DeviceInformationVersionDiagnosticsWS diagnosticsWSField;

        private string[] sessionSchemaField;

        private string[] deviceInformationSchemaField;

        private string[] deviceTextSchemaField;

        private schemaVersionType accessConfigSchemaField;

        private schemaVersionType sendCardDataSchemaField;

        private schemaVersionType deviceInfoField;

        private schemaVersionType directoryListingSchemaField;

        private schemaVersionType jobLimitsDeviceClientSchemaField;

        private schemaVersionType jobLimitsSchemaField;

        private schemaVersionType jobModelSchemaField;

        private schemaVersionType jobModelCapabilitiesSchemaField;

        private schemaVersionType partitionsInfoSchemaField;

        private schemaVersionType peripheralsInfoSchemaField;

        private schemaVersionType sessionInfoSchemaField;

        private System.Xml.XmlElement[] anyField;

        

        public string systemSoftware
        {
            get
            {
                return this.systemSoftwareField;
            }
            set
            {
                this.systemSoftwareField = value;
            }
        }
        
        public string uiSoftware
        {
            get
            {
                return this.uiSoftwareField;
            }
            set
            {
                this.uiSoftwareField = value;
            }
        }
        
        public string netControllerSoftware
        {
            get
            {
                return this.netControllerSoftwareField;
            }
            set
            {
                this.netControllerSoftwareField = value;
            }
        }
        
        public InterfaceVersionType eipSoftware
        {
            get
            {
                return this.eipSoftwareField;
            }
            set
            {
                this.eipSoftwareField = value;
            }
        }
        
        public DeviceInformationVersionRegistrationWS registrationWS
        {
            get
            {
                return this.registrationWSField;
            }
            set
            {
                this.registrationWSField = value;
            }
        }
        
        public DeviceInformationVersionSessionWS sessionWS
        {
            get
            {
                return this.sessionWSField;
            }
            set
            {
                this.sessionWSField = value;
            }
        }
        
        public DeviceInformationVersionScanWS scanWS
        {
            get
            {
                return this.scanWSField;
            }
            set
            {
                this.scanWSField = value;
            }
        }
        
        public DeviceInformationVersionAccessConfigWS accessConfigWS
        {
            get
            {
                return this.accessConfigWSField;
            }
            set
            {
                this.accessConfigWSField = value;
            }
        }
        
        public DeviceInformationVersionUiConfigWS uiConfigWS
        {
            get
            {
                return this.uiConfigWSField;
            }
            set
            {
                this.uiConfigWSField = value;
            }
        }
        
        public DeviceInformationVersionConnectivityConfigWS connectivityConfigWS
        {
            get
            {
                return this.connectivityConfigWSField;
            }
            set
            {
                this.connectivityConfigWSField = value;
            }
        }
        
        public DeviceInformationVersionSecurityConfigWS securityConfigWS
        {
            get
            {
                return this.securityConfigWSField;
            }
            set
            {
                this.securityConfigWSField = value;
            }
        }
        
        public DeviceInformationVersionScanTemplateMgmtWS scanTemplateMgmtWS
        {
            get
            {
                return this.scanTemplateMgmtWSField;
            }
            set
            {
                this.scanTemplateMgmtWSField = value;
            }
        }
        
        public DeviceInformationVersionConvenienceAuthWS convenienceAuthWS
        {
            get
            {
                return this.convenienceAuthWSField;
            }
            set
            {
                this.convenienceAuthWSField = value;
            }
        }
        
        public DeviceInformationVersionCopyWS copyWS
        {
            get
            {
                return this.copyWSField;
            }
            set
            {
                this.copyWSField = value;
            }
        }
        
        public DeviceInformationVersionMassStorageWS massStorageWS
        {
            get
            {
                return this.massStorageWSField;
            }
            set
            {
                this.massStorageWSField = value;
            }
        }
        
        public DeviceInformationVersionCardReaderWS cardReaderWS
        {
            get
            {
                return this.cardReaderWSField;
            }
            set
            {
                this.cardReaderWSField = value;
            }
        }
        
        public DeviceInformationVersionJobManagementWS jobManagementWS
        {
            get
            {
                return this.jobManagementWSField;
            }
            set
            {
                this.jobManagementWSField = value;
            }
        }
        
        public DeviceInformationVersionJobLimitsWS jobLimitsWS
        {
            get
            {
                return this.jobLimitsWSField;
            }
            set
            {
                this.jobLimitsWSField = value;
            }
        }
        
        public DeviceInformationVersionJobLimitsDeviceClientWS jobLimitsDeviceClientWS
        {
            get
            {
                return this.jobLimitsDeviceClientWSField;
            }
            set
            {
                this.jobLimitsDeviceClientWSField = value;
            }
        }
        
        public DeviceInformationVersionConvenienceAuthClientWS convenienceAuthClientWS
        {
            get
            {
                return this.convenienceAuthClientWSField;
            }
            set
            {
                this.convenienceAuthClientWSField = value;
            }
        }
        
        public DeviceInformationVersionOffboxValidationClientWS offboxValidationClientWS
        {
            get
            {
                return this.offboxValidationClientWSField;
            }
            set
            {
                this.offboxValidationClientWSField = value;
            }
        }
        
        public DeviceInformationVersionSendCardDataDeviceClientWS SendCardDataDeviceClientWS
        {
            get
            {
                return this.sendCardDataDeviceClientWSField;
            }
            set
            {
                this.sendCardDataDeviceClientWSField = value;
            }
        }
        
        public DeviceInformationVersionDiagnosticsWS diagnosticsWS
        {
            get
            {
                return this.diagnosticsWSField;
            }
            set
            {
                this.diagnosticsWSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sessionSchema")]
        public string[] sessionSchema
        {
            get
            {
                return this.sessionSchemaField;
            }
            set
            {
                this.sessionSchemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceInformationSchema")]
        public string[] deviceInformationSchema
        {
            get
            {
                return this.deviceInformationSchemaField;
            }
            set
            {
                this.deviceInformationSchemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceTextSchema")]
        public string[] deviceTextSchema
        {
            get
            {
                return this.deviceTextSchemaField;
            }
            set
            {
                this.deviceTextSchemaField = value;
            }
        }
        
        public schemaVersionType accessConfigSchema
        {
            get
            {
                return this.accessConfigSchemaField;
            }
            set
            {
                this.accessConfigSchemaField = value;
            }
        }
        
        public schemaVersionType SendCardDataSchema
        {
            get
            {
                return this.sendCardDataSchemaField;
            }
            set
            {
                this.sendCardDataSchemaField = value;
            }
        }
        
        public schemaVersionType DeviceInfo
        {
            get
            {
                return this.deviceInfoField;
            }
            set
            {
                this.deviceInfoField = value;
            }
        }
        
        public schemaVersionType DirectoryListingSchema
        {
            get
            {
                return this.directoryListingSchemaField;
            }
            set
            {
                this.directoryListingSchemaField = value;
            }
        }
        
        public schemaVersionType JobLimitsDeviceClientSchema
        {
            get
            {
                return this.jobLimitsDeviceClientSchemaField;
            }
            set
            {
                this.jobLimitsDeviceClientSchemaField = value;
            }
        }
        
        public schemaVersionType JobLimitsSchema
        {
            get
            {
                return this.jobLimitsSchemaField;
            }
            set
            {
                this.jobLimitsSchemaField = value;
            }
        }
        
        public schemaVersionType JobModelSchema
        {
            get
            {
                return this.jobModelSchemaField;
            }
            set
            {
                this.jobModelSchemaField = value;
            }
        }
        
        public schemaVersionType JobModelCapabilitiesSchema
        {
            get
            {
                return this.jobModelCapabilitiesSchemaField;
            }
            set
            {
                this.jobModelCapabilitiesSchemaField = value;
            }
        }
        
        public schemaVersionType PartitionsInfoSchema
        {
            get
            {
                return this.partitionsInfoSchemaField;
            }
            set
            {
                this.partitionsInfoSchemaField = value;
            }
        }
        
        public schemaVersionType PeripheralsInfoSchema
        {
            get
            {
                return this.peripheralsInfoSchemaField;
            }
            set
            {
                this.peripheralsInfoSchemaField = value;
            }
        }
        
        public schemaVersionType SessionInfoSchema
        {
            get
            {
                return this.sessionInfoSchemaField;
            }
            set
            {
                this.sessionInfoSchemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
            }
        }
    }
    #endregion

    #region Synchronize onbox AAA Users
    public class JbaOnboxUsers
    {
        ZenmeBex.Contracts.Entities.Device _device;
        ZenmeBex.Ipp.JbaHelper _jba;

        public JbaOnboxUsers(ZenmeBex.Contracts.Entities.Device device)
        {
            _device = device;
            _jba = new ZenmeBex.Ipp.JbaHelper(_device);
        }

        public void SynchronizeFull(List<User> users)
        {
            _jba.PurgeUsers();
            StringBuilder str = new StringBuilder();

            str.AppendLine("+aaav1.0+");

            if (_device.AuthenticationMethod == AuthenticationMethods.Pin)
            {
                str.AppendLine(string.Join("\r\n", users.SelectMany(e => e.Credentials).Where(e => e.Type == CredentialType.PIN).Select(e => $"+al\"{e.Value}\"")));
                str.Append("+u\"ODPIN\"*\"");
            }               
            else
            {
                foreach (var user in users)
                {
                    var Luids = String.Join("\"", user.Credentials.Where(e => e.Type == CredentialType.PIN).Select(e => e.Value));

                    foreach (var username in user.Credentials.Where(e => e.Type == CredentialType.Login))
                    {
                        str.Append("+u\"").Append(username.Value).Append("\"").Append(Luids).AppendLine("\"");
                    }
                }
            }

            _jba.AddUsers(str.ToString());
        }

        public void SynchronizeDiff(List<User> users)
        {
            StringBuilder str = new StringBuilder();

            str.AppendLine("+aaav1.0+");

            if (_device.AuthenticationMethod != AuthenticationMethods.Pin)            
            {
                foreach (var user in users)
                {
                    var Luids = String.Join("\"", user.Credentials.Where(e => e.Type == CredentialType.PIN).Select(e => e.Value));

                    foreach (var username in user.Credentials.Where(e => e.Type == CredentialType.Login))
                    {
                        str.Append("-ul\"").Append(username.Value).AppendLine("\"");
                        str.Append("+u\"").Append(username.Value).Append("\"").Append(Luids).AppendLine("\"");
                    }
                }
            }
            else
                str.Append(string.Join("\r\n", users.SelectMany(e => e.Credentials).Where(e => e.Type == CredentialType.PIN).Select(e => $"+al\"{e.Value}\"")));

            _jba.AddUsers(str.ToString());
        }
    }
    #endregion

    #region JobModel
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable=false)]
    public class JobQueue {
        
        private schemaVersionType schemaVersionField;
        
        private JobInfo[] jobInfoField;

        public schemaVersionType schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("JobInfo")]
        public JobInfo[] JobInfo {
            get {
                return this.jobInfoField;
            }
            set {
                this.jobInfoField = value;
            }
        }
    }    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public class schemaVersionType {
        
        private short majorVersionField;
        
        private short minorVersionField;
        
        private short revisionField;
        
        public schemaVersionType() {
            this.majorVersionField = ((short)(1));
            this.minorVersionField = ((short)(2));
            this.revisionField = ((short)(17));
        }
        
        public short MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public class CTMetaData {
        
        private string metaDataPromptField;
        
        private string metaDataFieldNameField;
        
        private bool metaDataRequiredEntryField;
        
        private bool metaDataRequiredEntryFieldSpecified;
        
        private string metaDataTypeField;
        
        private string metaDataMaskingRequiredField;
        
        public string MetaDataPrompt {
            get {
                return this.metaDataPromptField;
            }
            set {
                this.metaDataPromptField = value;
            }
        }
        
        public string MetaDataFieldName {
            get {
                return this.metaDataFieldNameField;
            }
            set {
                this.metaDataFieldNameField = value;
            }
        }
        
        public bool MetaDataRequiredEntry {
            get {
                return this.metaDataRequiredEntryField;
            }
            set {
                this.metaDataRequiredEntryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MetaDataRequiredEntrySpecified {
            get {
                return this.metaDataRequiredEntryFieldSpecified;
            }
            set {
                this.metaDataRequiredEntryFieldSpecified = value;
            }
        }
        
        public string MetaDataType {
            get {
                return this.metaDataTypeField;
            }
            set {
                this.metaDataTypeField = value;
            }
        }
        
        public string MetaDataMaskingRequired {
            get {
                return this.metaDataMaskingRequiredField;
            }
            set {
                this.metaDataMaskingRequiredField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public class CTLoginSource {
        
        private string loginSourceTypeField;
        
        private CTLoginSourceAuthenticatedUser authenticatedUserField;
        
        public string LoginSourceType {
            get {
                return this.loginSourceTypeField;
            }
            set {
                this.loginSourceTypeField = value;
            }
        }
        
        public CTLoginSourceAuthenticatedUser AuthenticatedUser {
            get {
                return this.authenticatedUserField;
            }
            set {
                this.authenticatedUserField = value;
            }
        }
    }
    #endregion



}
