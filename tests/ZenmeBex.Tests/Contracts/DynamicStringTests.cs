/*
 * Tests DynamicString templates, in which tokens in square brackets are replaced by values. The
 * values come either from a user, device, scan flow and date injected one after another, or from a
 * dictionary passed in.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Tests.Contracts
{
    public class DynamicStringTests
    {
        [Fact]
        public void FillsAFileNameTemplateFromUserDeviceFlowAndDate()
        {
            var user = new User(7, "Jan", "Novak") { Department = new Department(3, "Sales") };
            user.Credentials.Add(new Credential(CredentialType.Login, "jnovak"));
            var device = new Device { Id = 2, Name = "MFP1", Ip = "10.0.0.9" };
            var flow = new ScanFlow { Name = "Invoices" };

            var name = new DynamicString("[user_login]_[user_department]_[device_name]_[flow_name]_[timestamp]_[user_email]", null)
                .Inject(user).Inject(device).Inject(flow).InjectDateTime(new DateTime(2024, 1, 2, 3, 4, 5))
                .ToString();

            // The timestamp is written as yyyyMMddHHmmss, so 2024-01-02 03:04:05 gives
            // "20240102030405". The user has no email set, so [user_email] becomes empty.
            Assert.Equal("jnovak_Sales_MFP1_Invoices_20240102030405_", name);
        }

        [Fact]
        public void KeepsUnknownTokensAndEscapesValuesForJson()
        {
            var properties = new Dictionary<string, string> { { "title", "a \"quoted\" name" } };

            // With the third argument true, the quotes in the value are escaped with backslashes,
            // so the result stays valid JSON. [unknown] has no value and is kept as written.
            Assert.Equal("{\"t\":\"a \\\"quoted\\\" name\",\"u\":\"[unknown]\"}",
                new DynamicString("{\"t\":\"[title]\",\"u\":\"[unknown]\"}", properties, true).ToString());
        }
    }
}
