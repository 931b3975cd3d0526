/*
 * Imports users from a CSV file. Connect only checks that the file at Path exists, and LoadUsers
 * reads every row into CsvImport records. Each row that has both a given name and a surname
 * becomes an ImportedUser tagged with the Csv source. Existing users are matched by their
 * Csv-sourced Login credential, which Filter selects and Identifier returns. This source neither
 * deletes users nor imports incomplete ones.
 */
using CsvHelper;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenmeBex.Web.UserImport
{
    public class CsvSource : IImportSource
    {
        public string Path { get; set; }

        public override string ToString() => string.Format($"CSV");

        #region IImportSource implementation

        public bool SupportDelete => false;

        public bool ImportIncompleteUsers => false;

        public void Dispose() { }

        public void Connect()
        {
            if (!File.Exists(Path))
                throw new ConnectionException("CSV file doesn't exist!");
        }

        public List<ImportedUser> LoadUsers()
        {
            IList<CsvImport> csvRecords;
            // CsvHelper maps columns to CsvImport properties by header, and all rows are read into
            // a list before the reader is disposed.
            using (var csv = new CsvReader(new StreamReader(Path)))
            {
                csvRecords = csv.GetRecords<CsvImport>().ToList();
            }

            var users = new List<ImportedUser>();

            foreach (var rec in csvRecords)
            {
                // Rows missing either name are skipped without notice, so a row holding only a
                // login and an email yields no user.
                if (string.IsNullOrEmpty(rec.GivenName) || string.IsNullOrEmpty(rec.Surname))
                    continue;

                var user = new ImportedUser(CredentialSource.Csv)
                {
                    Login = rec.Login,
                    GivenName = rec.GivenName,
                    Surname = rec.Surname,
                    Department = rec.Department,
                    Password = rec.Password,
                    Email = rec.Email,
                    Pin = rec.Pin,
                    HomeFolder = rec.HomeFolder,
                    Cards = new List<string> { rec.Card }
                };
                users.Add(user);
            }
            return users;
        }
        public Func<Credential, bool> Filter()
        {
            return e => e.Type == CredentialType.Login && e.Source == CredentialSource.Csv;
        }

        public string Identifier(ImportedUser user) => user.Login;

        #endregion
    }
}
