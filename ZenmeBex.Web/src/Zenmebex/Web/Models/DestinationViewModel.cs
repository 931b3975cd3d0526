/*
 * Presents a destination for editing and exposes its stored fields read-only. It turns the
 * connection string into a typed configuration object. The constructor takes one of two paths: a
 * non-empty connection string is parsed as JSON into the configuration class that matches the
 * destination type, and a null or empty one yields a new default instance of that class. The two
 * switches use the same type-to-class mapping, so a type added to one needs the same case in the
 * other. Groups, EnabledForEveryone and SelectedGroups are set separately and hold group
 * assignment.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class DestinationViewModel
    {
        /// <summary>
        /// The wrapped entity is not exposed, so the pass-through properties below are the only way
        /// to read it from outside.
        /// </summary>
        private Destination Destination { get; set; }

        public long Id => Destination.Id;

        public string Name => Destination.Name;

        public string ConnectionString => Destination.ConnectionString;

        public DestinationTypes Type => Destination.Type;

        public ProcessingType Processing => Destination.Processing;

        public IEnumerable<Group> Groups { get; set; }

        public bool EnabledForEveryone { get; set; }

        public long[] SelectedGroups { get; set; }

        /// <summary>
        /// Typed as object because its runtime class depends on Type; for example, an Ftp
        /// destination holds an FtpConfiguration.
        /// </summary>
        public object Configuration { get; set; }

        public DestinationViewModel(Destination destination)
        {
            Destination = destination;

            // Destination must not be null here. A connection string of only whitespace still
            // counts as set and goes to the JSON parser.
            Configuration = !String.IsNullOrEmpty(Destination.ConnectionString) ? ParseConfiguration() : CreateDefault();
        }

        /// <summary>
        /// Returns a new configuration object carrying that class's own default values.
        /// </summary>
        private object CreateDefault()
        {
            switch (Destination.Type)
            {
                case DestinationTypes.Box:
                    return new BoxConfiguration();
                case DestinationTypes.DropBox:
                    return new DropBoxConfiguration();
                case DestinationTypes.Email:
                    return new SmtpConfiguration();
                case DestinationTypes.Folder:
                    return new FolderConfiguration();
                case DestinationTypes.Ftp:
                    return new FtpConfiguration();
                case DestinationTypes.GoogleDrive:
                    return new GoogleDriveConfiguration();
                case DestinationTypes.ZenmeBex:
                    return new ZenmeBexConfiguration();
                case DestinationTypes.Script:
                    return new ScriptConfiguration();
                case DestinationTypes.SharePoint:
                    return new SharepointConfiguration();
                case DestinationTypes.SharePointOnline:
                    return new SharepointOnlineConfiguration();
                // WebDAV maps to MailboxConfiguration, the same class it uses in
                // ParseConfiguration.
                case DestinationTypes.WebDAV:
                    return new MailboxConfiguration();
                case DestinationTypes.SharedQ:
                    return new SharedQConfiguration();
                // Both OneDrive variants share one configuration class, just as Ftp and Ftps do.
                case DestinationTypes.OneDrivePersonal:
                    return new OneDriveConfiguration();
                case DestinationTypes.OneDriveBusiness:
                    return new OneDriveConfiguration();
                case DestinationTypes.Ftps:
                    return new FtpConfiguration();
                // Any destination type without a case throws here, which makes the constructor
                // fail for it.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Deserializes the stored JSON with Json.NET. Malformed JSON throws from JsonConvert, and
        /// the literal null gives a null Configuration.
        /// </summary>
        private object ParseConfiguration()
        {
            switch (Destination.Type)
            {
                case DestinationTypes.Box:
                    return JsonConvert.DeserializeObject<BoxConfiguration>(Destination.ConnectionString);
                case DestinationTypes.DropBox:
                    return JsonConvert.DeserializeObject<DropBoxConfiguration>(Destination.ConnectionString);
                case DestinationTypes.Email:
                    return JsonConvert.DeserializeObject<SmtpConfiguration>(Destination.ConnectionString);
                case DestinationTypes.Folder:
                    return JsonConvert.DeserializeObject<FolderConfiguration>(Destination.ConnectionString);
                case DestinationTypes.Ftp:
                    return JsonConvert.DeserializeObject<FtpConfiguration>(Destination.ConnectionString);
                case DestinationTypes.GoogleDrive:
                    return JsonConvert.DeserializeObject<GoogleDriveConfiguration>(Destination.ConnectionString);
                case DestinationTypes.ZenmeBex:
                    return JsonConvert.DeserializeObject<ZenmeBexConfiguration>(Destination.ConnectionString);
                case DestinationTypes.Script:
                    return JsonConvert.DeserializeObject<ScriptConfiguration>(Destination.ConnectionString);
                case DestinationTypes.SharePoint:
                    return JsonConvert.DeserializeObject<SharepointConfiguration>(Destination.ConnectionString);
                case DestinationTypes.SharePointOnline:
                    return JsonConvert.DeserializeObject<SharepointOnlineConfiguration>(Destination.ConnectionString);
                case DestinationTypes.WebDAV:
                    return JsonConvert.DeserializeObject<MailboxConfiguration>(Destination.ConnectionString);
                case DestinationTypes.SharedQ:
                    return JsonConvert.DeserializeObject<SharedQConfiguration>(Destination.ConnectionString);
                case DestinationTypes.OneDrivePersonal:
                    return JsonConvert.DeserializeObject<OneDriveConfiguration>(Destination.ConnectionString);
                case DestinationTypes.OneDriveBusiness:
                    return JsonConvert.DeserializeObject<OneDriveConfiguration>(Destination.ConnectionString);
                case DestinationTypes.Ftps:
                    return JsonConvert.DeserializeObject<FtpConfiguration>(Destination.ConnectionString);
                default:
                    // Same behaviour as CreateDefault: a type without a case throws instead of
                    // returning a configuration.
                    throw new NotImplementedException();
            }
        }
    }
}
