/*
 * Serves the data interface without a backend. Users and jobs come from jobs.json and users.json
 * in the working directory, and are generated with random job data when either file is missing.
 * Every other call returns fixed values or does nothing. The constructor loads both lists once,
 * and later changes from Print, PrintAll, Delete and DeleteAll touch only those in-memory lists
 * and are never written back. Authenticate narrows the loaded users by the given credential types
 * and values, and Translation serves Czech text from a static table or echoes the English keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Ipp;

namespace ZenmeBex.KonicaMinolta.DataLoader
{
    public class OfflineProvider : IDataProvider
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// In-memory job list, filled by the constructor and changed by the print and delete
        /// methods.
        /// </summary>
        private IList<Job> Jobs { get; set; }
        private IList<User> Users { get; set; }

        public OfflineProvider()
        {
            // If either file is missing, both files are rewritten together. The lists GenerateData
            // sets are then replaced by what is read back from disk.
            if (!File.Exists(@".\jobs.json") || !File.Exists(@".\users.json"))
            {
                GenerateData();
            }
            // Json.NET does not keep object references by default, so each job's Owner is its own
            // deserialized copy rather than an entry of Users.
            Jobs = JsonConvert.DeserializeObject<List<Job>>(File.ReadAllText(@".\jobs.json"));
            Users = JsonConvert.DeserializeObject<List<User>>(File.ReadAllText(@".\users.json"));
        }

        public IList<Job> LoadJobs(long userId, JobState state, long queue)
        {
            // Matches on owner id and state only; the queue argument takes no part.
            return Jobs.Where(e => e.Owner.Id == userId && e.State == state).ToList();
        }

        public IList<PrintDirectory> LoadConnectors(long user)
        {
            // The two directories are named after the enum values "Waiting" and "Printed", which
            // are also keys of CzechTranslations and so can be translated.
            return new[]
            {
                new PrintDirectory
                {
                    State = JobState.Waiting,
                    Name = JobState.Waiting.ToString()
                },
                new PrintDirectory
                {
                    State = JobState.Printed,
                    Name = JobState.Printed.ToString()
                }
            };
        }

        public Job Detail(long id)
        {
            // First throws InvalidOperationException when no job has the id.
            return Jobs.First(e => e.Id == id);
        }

        public bool Delete(long userId, IEnumerable<long> ids)
        {
            // ToList copies the matches first, because removing from Jobs while the lazy Where
            // still enumerates it would throw InvalidOperationException. Contains enumerates ids
            // again for each job.
            foreach (var job in Jobs.Where(e => ids.Contains(e.Id) && e.Owner.Id == userId).ToList())
            {
                Jobs.Remove(job);
            }

            // Reports success even when no job matched.
            return true;
        }

        public bool DeleteAll(long userId, JobState state, long queueId)
        {
            // Selects by state alone, across every owner; userId and queueId are not used. The
            // same ToList copy keeps removal from breaking the enumeration.
            foreach (var job in Jobs.Where(e => e.State == state).ToList())
            {
                Jobs.Remove(job);
            }

            return true;
        }

        /// <summary>
        /// Accepts the copy and records nothing.
        /// </summary>
        public void Account(Copy copy)
        {
        }

        /// <summary>
        /// No copies are ever pending, so callers always get an empty list.
        /// </summary>
        public IList<Copy> NotAccountedCopies(string ip)
        {
            return new List<Copy>();
        }

        public Device Device(string ip)
        {
            // Builds a new device for the given address with the fixed id 1; nothing is looked up.
            return new Device
            {
                Id = 1,
                Ip = ip,
                Vendor = Vendors.KM,
                AuthenticationMethod = AuthenticationMethods.KonicaMinoltaNative
            };
        }

        public Device Device(long id)
        {
            // Uses the same vendor and authentication method as the address overload, echoing the
            // id with a fixed address.
            return new Device
            {
                Id = id,
                Ip = "192.168.1.40",
                Vendor = Vendors.KM,
                AuthenticationMethod = AuthenticationMethods.KonicaMinoltaNative
            };
        }

        public bool Logout(long userId, string ip)
        {
            return true;
        }

        /// <summary>
        /// Returns the same two flows for any user.
        /// </summary>
        public IList<ScanFlow> Flows(long userId)
        {
            return new List<ScanFlow>
            {
                new ScanFlow {Id = 1, Name = "flow1"},
                new ScanFlow {Id = 2, Name = "flow2"}
            };
        }

        public IList<ScanParameterConfiguration> Parameters(long flowId)
        {
            // Returns the same five parameters for any flowId, one each of Boolean, Number, Date,
            // List and String. Only the number, date and string parameters have defaults.
            return new List<ScanParameterConfiguration>
            {
                new ScanParameterConfiguration
                {
                    Editable = true,
                    Parameter = new ScanParameter
                    {
                        Id = 1,
                        Key = "pravda",
                        Title = "Pravda",
                        Required = true,
                        Type = ScanParameterType.Boolean
                    }
                },
                new ScanParameterConfiguration
                {
                    Editable = true,
                    Parameter = new ScanParameter
                    {
                        Id = 2,
                        Key = "cislo",
                        Title = "Cislo",
                        Required = false,
                        Type = ScanParameterType.Number
                    },
                    DefaultValue = "3"
                },
                new ScanParameterConfiguration
                {
                    Editable = true,
                    Parameter = new ScanParameter
                    {
                        Id = 3,
                        Key = "datum",
                        Title = "Datum",
                        Required = true,
                        Type = ScanParameterType.Date
                    },
                    DefaultValue = "[TODAY]"
                },
                new ScanParameterConfiguration
                {
                    Editable = true,
                    Parameter = new ScanParameter
                    {
                        Id = 4,
                        Key = "list",
                        Title = "List",
                        Required = true,
                        Type = ScanParameterType.List
                    }
                },
                new ScanParameterConfiguration
                {
                    Editable = true,
                    Parameter = new ScanParameter
                    {
                        Id = 5,
                        Key = "string",
                        Title = "Text",
                        Required = true,
                        Type = ScanParameterType.String
                    },
                    DefaultValue = "hloupy text"
                }
            };
        }

        public Config GetZenmeBexConfig()
        {
            // The initializer sets only the FTP section of Config.
            var config = new Config
            {
                Ftp = new FtpConfig
                {
                    Server = "192.168.0.191",
                    Port = 21,
                    Credentials = new Credentials
                    {
                        Login = "ftp",
                        Password = "ftp"
                    }
                }
            };
            return config;
        }

        public IDictionary<string, string> ListItems(long listId)
        {
            // Returns the same two entries for any listId.
            return new Dictionary<string, string>
            {
                {"key1", "value 1"},
                {"key2", "value 2"}
            };
        }

        public bool StoreParameters(string sessionId, IDictionary<string, string> parameters)
        {
            return true;
        }

        public IDictionary<string, string> Translation(System.Globalization.CultureInfo info)
        {
            // For example, a cs culture gets the shared static table, so "Yes" reads "Ano". Any
            // other language, such as en, gets a new dictionary mapping each key to itself, so
            // "Yes" stays "Yes".
            switch (info.TwoLetterISOLanguageName)
            {
                case "cs":
                    return CzechTranslations;
                default:
                    return CzechTranslations.ToDictionary(e => e.Key, e => e.Key);
            }
        }

        public void Spool(string jobFile, string jobOwner, string jobName)
        {
            // Only logs the call; nothing is queued or sent.
            _log.Info("Spooling file {0} for {1} as {2}", jobFile, jobOwner, jobName);
        }

        public IList<MailboxConfiguration> LoadMailboxes()
        {
            // A single fixed IMAP mailbox reached over SSL.
            var mailbox = new MailboxConfiguration()
            {
                Id = 1,
                InboxType = InboxType.Imap,
                Server = @"imap.gmail.com",
                Port = 993,
                UseSsl = true,
                Username = "zenmebex",
                Password = "<MAILBOX_PASSWORD>"
            };
            return new List<MailboxConfiguration> {mailbox};
        }

        public AccessInfo Access(long userId)
        {
            // Fixed rights for any user: copy and scan are allowed, print and color are not.
            return new AccessInfo()
            {
                Color = false,
                Copy = true,
                Print = false,
                Scan = true
            };
        }

        public User CreateUser(long connectorId, string name, string surname, string email)
        {
            // Creating users is refused with NotSupportedException.
            throw new NotSupportedException();
        }

        public bool InitScan(string path)
        {
            return true;
        }

        public string GetUserLoginById(long id)
        {
            // Returns the same login for any id; it equals the first login of user 1 in the
            // generated data.
            return "jnovak";
        }

        public bool Print(long userId, string ip, IEnumerable<long> ids, PrintOptions options)
        {
            // Updates state in place without adding or removing items, so no ToList copy is
            // needed. ip and options are not used.
            foreach (var job in Jobs.Where(e => ids.Contains(e.Id) && e.Owner.Id == userId))
            {
                job.State = JobState.Printed;
            }

            return true;
        }

        public bool PrintAll(long userId, string ip, JobState state, long queueId, PrintOptions options)
        {
            // Acts on this owner's jobs in the given state; passing Printed changes nothing in
            // effect.
            foreach (var job in Jobs.Where(e => e.State == state && e.Owner.Id == userId))
            {
                job.State = JobState.Printed;
            }
            return true;
        }

        public string Preview(long id)
        {
            // Returns the same relative image path for every job id.
            return ".\\preview.jpg";
        }

        public User Authenticate(IDictionary<string, string> credentials)
        {
            // Starts from all users and adds one Where per credential; the query runs only at
            // ToList below.
            IQueryable<User> result = Users.AsQueryable();
            foreach (var credential in credentials)
            {
                CredentialType type;
                // Keys that are not CredentialType names are skipped and do not narrow the result.
                // Both type and credential are fresh on each iteration, so each deferred filter
                // keeps its own values.
                if (Enum.TryParse(credential.Key, out type))
                {
                    result = result.Where(e => e.Credentials.Any(f => f.Type == type && f.Value == credential.Value));
                }
            }

            var lst = result.ToList();
            // Zero matches and several matches both give null. With the generated data, Card "123"
            // matches all three users and fails, while Login "jnovak" matches only user 1. Empty
            // credentials match every user.
            if (lst.Count != 1) return null;

            return lst.First();
        }

        /// <summary>
        /// Public, and also called by the constructor; it overwrites both files.
        /// </summary>
        public void GenerateData()
        {
            Users = new List<User>
            {
                new User
                {
                    // Jan has two logins, so either Login "jnovak" or Login "j" finds him.
                    Id = 1,
                    Name = "Jan",
                    Surname = "Novak",
                    Credentials = new List<Credential>
                    {
                        new Credential(CredentialType.Login, "jnovak"),
                        new Credential(CredentialType.Login, "j"),
                        new Credential(CredentialType.Card, "123")
                    }
                },
                new User
                {
                    Id = 2,
                    Name = "Petr",
                    Surname = "Dvorak",
                    Credentials = new List<Credential>
                    {
                        new Credential(CredentialType.Login, "petr"),
                        new Credential(CredentialType.Card, "123")
                    }
                },
                new User
                {
                    Id = 3,
                    Name = "Eva",
                    Surname = "Novakova",
                    Credentials = new List<Credential>
                    {
                        new Credential(CredentialType.Login, "eva"),
                        new Credential(CredentialType.Card, "123")
                    }
                }
            };
            // Users are written first because the jobs below pick their owners from this list.
            var usersData = JsonConvert.SerializeObject(Users);
            File.WriteAllText(".\\users.json", usersData);

            Jobs = new List<Job>();
            Random r = new Random();
            // i runs from 1 to 19, giving 19 waiting PDF jobs with ids 1 to 19.
            for (int i = 1; i < 20; i++)
            {
                // The random values give a day from 1 to 30 (r.Next(30) + 1), an hour from 0 to 22
                // and a minute from 0 to 58, in a fixed year and month. Each owner is picked at
                // random from Users, so some user may end up with no jobs.
                Jobs.Add(new Job
                {
                    Id = i,
                    Pdl = Pdl.Pdf,
                    Received = new DateTime(2014, 9, r.Next(30) + 1, r.Next(23), r.Next(59), 0),
                    State = JobState.Waiting,
                    Title = $"job {i}",
                    Owner = Users[r.Next(Users.Count)]
                });
            }
            var data = JsonConvert.SerializeObject(Jobs);
            File.WriteAllText(@".\jobs.json", data);
        }

        /// <summary>
        /// Keys are the English UI texts and values their Czech forms. Translation returns this
        /// object itself for Czech, so any change to it shows in every later Czech lookup.
        /// </summary>
        public static IDictionary<string, string> CzechTranslations = new Dictionary<string, string>
        {
            {"ZenmeBex Print", "ZenmeBex tisk"},
            {"ZenmeBex: Files", "ZenmeBex: Soubory"},
            {"ZenmeBex: File Details", "ZenmeBex: Detail souboru"},
            {"Your jobs were sent to printer!", "Vase ulohy byly odeslany na tiskarnu!"},
            {"Title", "Název"},
            {"Received", "Přijato"},
            {"Pdl", "Pdl"},
            {"Waiting", "Přijaté"},
            {"Printed", "Vytištěné"},
            {"Info", "Info"},
            {"Yes", "Ano"},
            {"No", "Ne"},
            {"Please fill parameters", "Prosím, vyplňte parametry"},
            {"Parameters", "Parametry"},
            {"Please, choose your scanning workflow..", "Prosím, vyberte vaši skenovací šablonu.." },
            {"Card assignment is not available!", "Přiřazení karty není dostupné!"},
            {"Card assignment", "Přiřazení karty"},
            {"Enter your credentials", "Vložte vaše přihlašovací údaje"},
            {"Login error\\Unknown card!", "Chyba přihlašování\\Neznámá karta!" },
            {"Login error\\Please check your credentials!", "Chyba přihlašování\\Prosím, zkontrolujte svoje přihlašovací údaje!" }


        };
    }
}
