/*
 * Wraps an LEDM job record and translates it for the OXPd side. It reads the device, server
 * context, job id and ordinal from the record, and builds an LEDM acknowledgement that carries the
 * job's ordinal. It also turns the whole job into an OXPd statistics object: the job is serialized
 * to XML, reshaped by a transformer, then each statistics section is filled by a helper.
 */
using OXPd.Common;
using OXPd.Domain.Statistics;
using OXPd.Helpers.Transformers;
using System;


namespace OXPd.Helpers {
    public class StatisticsTranslatorLedm {
        private Ledm.Job2 job;

        public StatisticsTranslatorLedm(Ledm.Job2 job) {
            this.job = job;
        }

        public string DeviceId {
            get { return job.Statistics.DeviceID; }
        }

        public string ServerContextId {
            get { return job.Statistics.ServerContextID; }
        }

        public string JobId {
            get { return job.Info.Id; }
        }

        public uint Ordinal {
            get { return job.Info.Ordinal; }
        }

        /// <summary>
        /// Any result other than OK is reported as notOk; the ordinal is copied from the wrapped
        /// job, and both values have their Specified flags set.
        /// </summary>
        public Ledm.JobStatisticsAck ToLedmJobStatisticsAck(Ack result) {
            Ledm.JobStatisticsAck ack = new Ledm.JobStatisticsAck();
            ack.AckStatusSpecified = true;
            // Any result other than OK is reported as notOk.
            if (result == Ack.OK)
                ack.AckStatus = Ledm.JobStatisticsAckStatus.ok;
            else
                ack.AckStatus = Ledm.JobStatisticsAckStatus.notOk;
            ack.OrdinalSpecified = true;
            ack.Ordinal = this.Ordinal;
            return ack;
        }

        public JobStatisticsData ToOXPdJobStatisticsData() {
            try {
                // Only XPathException is wrapped as a TranslatorException here; other failures
                // from serialization or transformation pass through unchanged.
                return ToOXPdJobStatisticsData(StatisticsTransformerLedm.Get(Serializer<Ledm.Job2>.ToXml(job)));
            } catch (System.Xml.XPath.XPathException ex) {
                throw new TranslatorException("XPathException", ex);
            }
        }

        /// <summary>
        /// Can also be called directly with an already transformed payload; the instance overload
        /// uses it that way.
        /// </summary>
        public static JobStatisticsData ToOXPdJobStatisticsData(XMLElementContainer payload) {
            try {
                StatisticsTranslatorLedmHelper helper = new StatisticsTranslatorLedmHelper(payload);
                // SetupTranslation is called once on the helper before any Create method runs.
                helper.SetupTranslation();
                JobStatisticsData statisticsData = new JobStatisticsData();
                statisticsData.jobInfo = helper.CreateJobInfo();
                statisticsData.printInfo = helper.CreatePrintInfo();
                statisticsData.scanInfo = helper.CreateScanInfo();
                statisticsData.aFaxOutInfo = helper.CreateFaxOutInfo();
                // Fax-in info is built only when fax-out info came back null, so fax-in is never
                // built when fax-out is present.
                if (statisticsData.aFaxOutInfo == null)
                    statisticsData.aFaxInInfo = helper.CreateFaxInInfo();
                statisticsData.emailInfo = helper.CreateEmailInfo();
                statisticsData.folderInfos = helper.CreateFolderInfos();
                statisticsData.ftpInfos = helper.CreateFtpInfos();
                statisticsData.httpInfos = helper.CreateHttpInfos();
                statisticsData.driverInfo = helper.CreateDriverInfo();
                statisticsData.extendedUserInfo = helper.CreateExtendedUserInfo();
                return statisticsData;
            } catch (Exception ex) {
                // Every exception raised while building the sections is converted by LEToOXP and
                // rethrown.
                throw ExceptionTransformerLedm.LEToOXP(ex);
            }
        }
    }
}
