/*
 * Parses a raw IPP response byte array into its header fields, attribute groups and trailing data,
 * and offers lookups of attribute values by group tag, value tag and name. The constructor drives
 * the parse in a fixed order: header first, then attribute groups until the end-of-attributes tag,
 * then everything left over as data. Any exception during that parse is caught and makes the
 * object invalid. After that, every parsed-value getter and lookup throws TranslatorException,
 * while IsValid and OriginalResponse stay readable. The named accessors near the end wrap the
 * generic integer, string, string-list and byte lookups with fixed IPP attribute names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using OXPd.Common;
using OXPd.Domain.ServiceDiscovery;

namespace OXPd.Helpers
{
    /// <summary>
    /// Response for a IPP request.
    /// </summary>
    public class IppResponse
    {

        /// <summary>
        /// Holds a private copy of the input, taken before parsing so it is kept even when parsing
        /// fails; it stays null only when the constructor got null.
        /// </summary>
        private byte[] originalResponse = null;
        private byte majorVersionNumber;
        private byte minorVersionNumber;
        private short statusCode;
        private int requestId;
        private byte[] data;
        /// <summary>
        /// Keeps the exception that made parsing fail; left null for a null input and for a
        /// successful parse.
        /// </summary>
        protected Exception invalidCause;
        public bool IsValid
        {
            get { return isValid; }
        }
        public byte MajorVersionNumber
        {
            get
            {
                if (!isValid) throw new TranslatorException("This IPP Response is not valid");
                return majorVersionNumber;
            }
        }
        public byte MinorVersionNumber
        {
            get
            {
                if (!isValid) throw new TranslatorException("This IPP Response is not valid");
                return minorVersionNumber;
            }
        }
        public byte[] OriginalResponse
        {
            get { return originalResponse; }
        }
        public int RequestId
        {
            get
            {
                if (!isValid) throw new TranslatorException("This IPP Response is not valid");
                return requestId;
            }
        }
        /// <summary>
        /// Hands out a read-only wrapper over the live list, so callers can't add or remove groups.
        /// </summary>
        public IList<IppAttributeGroup> AttributeGroups { 
            get
            {
                if (!isValid) throw new TranslatorException("This IPP Response is not valid");
                return attributeGroups.AsReadOnly();
            }
        }
        public short StatusCode
        {
            get
            {
                if (!isValid) throw new TranslatorException("This IPP Response is not valid");
                return statusCode;
            }
        }
        public byte[] Data
        {
            get
            {
                if (!isValid) throw new TranslatorException("This IPP Response is not valid");
                return data;
            }
        }
        /// <summary>
        /// Starts true through its initializer, which runs before the constructor body; only a null
        /// input or a failed parse sets it false.
        /// </summary>
        private bool isValid = true;
        private List<IppAttributeGroup> attributeGroups = new List<IppAttributeGroup>();

        /// <summary>
        /// Constructor for the IppResponse.
        /// </summary>
        /// <param name="response">The response in form of a byte[].</param>
        public IppResponse(byte[] response)
        {
            // A null input is invalid but leaves invalidCause unset and originalResponse null,
            // which ToString reports as size 0.
            if (response == null) { isValid = false; return; }
            originalResponse = (byte[])response.Clone();
            try
            {
                // The stream reads the caller's array, not the clone, and is read-only; the three
                // reads must run in this order because each one continues where the previous one
                // stopped.
                using (var ms = new MemoryStream(response, false))
                using (var reader = new IppBinaryReader(ms))
                {
                    this.readHeader(reader);
                    this.readAttributes(reader);
                    this.readData(reader);
                }
            }
            catch (Exception e)
            {
                // Resets every parsed field so nothing half-read from a partial parse remains, on
                // top of the getters refusing to return values once isValid is false.
                isValid = false;
                invalidCause = e;
                data = null;
                majorVersionNumber = 0;
                minorVersionNumber = 0;
                requestId = 0;
                attributeGroups = new List<IppAttributeGroup>();
                statusCode = 0;
            }
        }

        private void readData(IppBinaryReader reader)
        {
            data = reader.ReadToEnd();
        }

        private void readAttributes(IppBinaryReader reader)
        {
            // Each pass reads one delimiter byte. 0x03 ends the attribute section, and any other
            // value opens a new group with that byte as its tag, e.g. 0x01 for operation
            // attributes or 0x04 for printer attributes. A read failure on a truncated stream ends
            // up in the constructor's catch.
            while (true)
            {
                var tag = reader.ReadByte();
                if (tag == 0x03) break;
                ParseAttributeGroup(reader, tag);
            }
        }
        private void ParseAttributeGroup(IppBinaryReader reader, byte attributeGroupId)
        {
            var group = new IppAttributeGroup(attributeGroupId);
            // Reset per group. A zero name length marks an additional value of the previous
            // attribute, so that value is stored as a separate attribute under this remembered
            // name. For example, a multi-valued document-format-supported yields one IppAttribute
            // per format, all with the same name, and GetAttributeStringValueList gathers them.
            String lastAttributeName = null;
            // Peeking leaves the next group's tag, or 0x03, unread, so readAttributes picks it up
            // on its next pass.
            while (!IsDelimiterTag(reader.PeekChar()))
            {
                var valueTag = reader.ReadByte();
                var nameLength = reader.ReadInt16();
                if (nameLength != 0)
                {
                    lastAttributeName = reader.ReadString(nameLength);
                }
                var valueLength = reader.ReadInt16();
                var value = reader.ReadBytes(valueLength);
                var attribute = IppAttributeFactory.CreateIppAttribute(valueTag, lastAttributeName, value);
                group.AddAttribute(attribute);
            }
            attributeGroups.Add(group);
        }
        /// <summary>
        /// Delimiter tags are the values 0x00 through 0x0F; a negative peek result is not treated
        /// as one.
        /// </summary>
        private Boolean IsDelimiterTag(int value)
        {
            if (value < 0) return false;
            if (value > 0x0f) return false;
            return true;
        }
        /// <summary>
        /// Fixed 8-byte header: two version bytes, a 16-bit status code and a 32-bit request id, in
        /// wire order.
        /// </summary>
        private void readHeader(BinaryReader reader)
        {
            majorVersionNumber = reader.ReadByte();
            minorVersionNumber = reader.ReadByte();
            statusCode = reader.ReadInt16();
            requestId = reader.ReadInt32();

        }
        public override string ToString()
        {
            // An invalid response prints only the original length. A valid one, e.g. version 1.1,
            // status 0, request id 7, two groups and no data, prints [major=0x01, minor=0x01,
            // statusCode=0x0000, requestId=0x00000007, #ofGroups=2, sizeOfData=0].
            var sb = new StringBuilder("[");
            if (isValid)
            {
                sb.AppendFormat("major=0x{0:X2}", (object)majorVersionNumber);
                sb.AppendFormat(", minor=0x{0:X2}", (object)minorVersionNumber);
                sb.AppendFormat(", statusCode=0x{0:X4}", (object)statusCode);
                sb.AppendFormat(", requestId=0x{0:X8}", (object)requestId);
                sb.Append(", #ofGroups=" + attributeGroups.Count);
                sb.Append(", sizeOfData=" + (data == null ? 0 : data.Length));
            }
            else
            {
                sb.Append("INVALID IPP RESPONSE, sizeOfOrginalResponse=" + (originalResponse == null ? 0 : originalResponse.Length));
            }
            sb.Append("]");
            return sb.ToString();
        }
        public int GetAttributeIntegerValue(IppConstants.IppTag groupTag, IppConstants.IppTag valueTag, String name)
        {
            return GetAttributeIntegerValue((byte)groupTag, (byte)valueTag, name);
        }
        public int GetAttributeIntegerValue(byte groupTag, byte valueTag, String name)
        {
            // Returns the first attribute whose group tag, value tag and name all match, scanning
            // groups and attributes in parse order. The name comparison is exact and
            // case-sensitive, and TranslatorException is thrown when nothing matches.
            if (name == null) throw new ArgumentNullException("name");
            if (!isValid) throw new TranslatorException("This IPP Response is not valid");
            if (attributeGroups == null) throw new TranslatorException("No attribute groups");
            foreach (var attributeGroup in attributeGroups)
            {
                if (attributeGroup.Attributes == null) continue;
                if (attributeGroup.Tag != groupTag) continue;

                foreach (IppAttribute attribute in attributeGroup.Attributes)
                {
                    if (attribute.GetValueTag() != valueTag) continue;
                    if (attribute.GetName() != name) continue;
                    // A null value or one shorter than four bytes throws inside this try; the
                    // empty catch then skips that match and the search goes on with the next one.
                    try
                    {
                        var retVal = attribute.GetValueBytes();
                        // IPP integers are big-endian, so on little-endian hosts the value is
                        // reversed into a copy and the stored bytes stay untouched. Example: 00 00
                        // 00 2A becomes 2A 00 00 00 and decodes to 42.
                        if (BitConverter.IsLittleEndian)
                        {
                            // Work around when we need to convert even sized integer types (example signed int16, signed int32)
                            // https://msdn.microsoft.com/en-us/library/system.bitconverter.islittleendian(v=vs.110).aspx
                            var bytesToReverse = new byte[retVal.Length];
                            Array.Copy(retVal, bytesToReverse, retVal.Length);

                            Array.Reverse(bytesToReverse);
                            return BitConverter.ToInt32(bytesToReverse, 0);
                        }
                        else
                        {
                            return BitConverter.ToInt32(retVal, 0);
                        }
                    }
#pragma warning disable RECS0022 // A catch clause that catches System.Exception and has an empty body
                    catch { }
#pragma warning restore RECS0022 // A catch clause that catches System.Exception and has an empty body
                }
            }
            throw new TranslatorException("Integer attribute not found");

        }
        public string GetAttributeStringValue(IppConstants.IppTag groupTag, IppConstants.IppTag valueTag, String name)
        {
            return GetAttributeStringValue((byte)groupTag, (byte)valueTag, name);
        }
        public string GetAttributeStringValue(byte groupTag, byte valueTag, String name)
        {
            // Returns the first match with non-null value bytes, decoded as ASCII; later values of
            // a multi-valued attribute are ignored.
            if (name == null) throw new ArgumentNullException("name");
            if (!isValid) throw new TranslatorException("This IPP Response is not valid");
            if (attributeGroups == null) throw new TranslatorException("No attribute groups");
            foreach (var attributeGroup in attributeGroups)
            {
                if (attributeGroup.Attributes == null) continue;
                if (attributeGroup.Tag != groupTag) continue;

                foreach (IppAttribute attribute in attributeGroup.Attributes)
                {
                    if (attribute.GetValueTag() != valueTag) continue;
                    if (attribute.GetName() != name) continue;
                    var valueBytes = attribute.GetValueBytes();
                    if (valueBytes == null) continue;
                    try
                    {
                        return Encoding.ASCII.GetString(valueBytes);
                    }
#pragma warning disable RECS0022 // A catch clause that catches System.Exception and has an empty body
                    catch { }
#pragma warning restore RECS0022 // A catch clause that catches System.Exception and has an empty body
                }
            }
            throw new TranslatorException("String attribute not found");
        }

        public List<string> GetAttributeStringValueList(IppConstants.IppTag groupTag, IppConstants.IppTag valueTag, String name)
        {
            return GetAttributeStringValueList((byte)groupTag, (byte)valueTag, name);
        }

        // Identical to GetAttributeStringValue, but returns a list of attributes; required for document-format-supported
        public List<string> GetAttributeStringValueList(byte groupTag, byte valueTag, String name)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (!isValid) throw new TranslatorException("This IPP Response is not valid");
            if (attributeGroups == null) throw new TranslatorException("No attribute groups");

            // An attribute whose only value is zero bytes long still counts as found, so the
            // caller gets a list holding one empty string instead of an exception.
            bool foundAttributes = false;
            List<string> attributes = new List<string>();

            // Collects matches from every group with the right tag, in parse order, so the list
            // keeps the device's value order.
            foreach (var attributeGroup in attributeGroups)
            {
                if (attributeGroup.Attributes == null) continue;
                if (attributeGroup.Tag != groupTag) continue;

                foreach (IppAttribute attribute in attributeGroup.Attributes)
                {
                    if (attribute.GetValueTag() != valueTag) continue;
                    if (attribute.GetName() != name) continue;
                    var valueBytes = attribute.GetValueBytes();
                    if (valueBytes == null) continue;
                    try
                    {
                        attributes.Add(Encoding.ASCII.GetString(valueBytes));

                        // We want to distinguish the case where the attribute is present but empty
                        // versus not present at all
                        foundAttributes = true; 
                    }
                    catch { }
                }
                
            }

            if (foundAttributes)
            {
                return attributes;
            }
            else
            {
                throw new TranslatorException("String attribute not found");
            }
        }

        public byte[] GetAttributeBytesValue(IppConstants.IppTag groupTag, IppConstants.IppTag valueTag, String name)
        {
            return GetAttributeBytesValue((byte)groupTag, (byte)valueTag, name);
        }
        public byte[] GetAttributeBytesValue(byte groupTag, byte valueTag, String name)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (!isValid) throw new TranslatorException("This IPP Response is not valid");
            if (attributeGroups == null) throw new TranslatorException("No attribute groups");
            foreach (var attributeGroup in attributeGroups)
            {
                if (attributeGroup.Attributes == null) continue;
                if (attributeGroup.Tag != groupTag) continue;

                foreach (IppAttribute attribute in attributeGroup.Attributes)
                {
                    if (attribute.GetValueTag() != valueTag) continue;
                    if (attribute.GetName() != name) continue;
                    // Returns the first match's bytes as they are, without the null skip used by
                    // the string lookups and without any byte-order change.
                    return attribute.GetValueBytes();
                }
            }
            throw new TranslatorException("Attribute not found");
        }

        #region "Specific IPP Attributes and their XPlay equilvalence - there is no need to add more accessors unless needed"

        public List<string> GetDocumentFormatSupported()
        {
            return GetAttributeStringValueList(IppConstants.IppTag.PrinterAttributes, IppConstants.IppTag.MimetypeType, "document-format-supported");     
        }

        public string GetDocumentFormatSupportedDefault()
        {
            return GetAttributeStringValue(IppConstants.IppTag.PrinterAttributes, IppConstants.IppTag.MimetypeType, "document-format-default");
        }

        // XPlay equivalent: ColorMode 
        public Boolean GetColorSupported()
        {
            var val = GetAttributeBytesValue(IppConstants.IppTag.PrinterAttributes, IppConstants.IppTag.BooleanType, "color-supported");
            // An IPP boolean is one byte, so reversing it changes nothing; ToBoolean reads index 0
            // and gives true for any non-zero byte. An empty value makes ToBoolean throw, and
            // nothing here catches that.
            if (BitConverter.IsLittleEndian)
            {
                var bytesToReverse = new byte[val.Length];
                Array.Copy(val, bytesToReverse, val.Length);

                Array.Reverse(bytesToReverse);
                return BitConverter.ToBoolean(bytesToReverse, 0);
            }
            else
            {
                return BitConverter.ToBoolean(val, 0);
            }
        }


        public List<string> GetSidesSupported()
        {
            return GetAttributeStringValueList(IppConstants.IppTag.PrinterAttributes, IppConstants.IppTag.KeywordType, "sides-supported");
        }

        public string GetSidesDefault()
        {
            return GetAttributeStringValue(IppConstants.IppTag.PrinterAttributes, IppConstants.IppTag.KeywordType, "sides-default");
        }

        public int GetJobId()
        {
            // Job accessors search only groups tagged JobAttributes, so they find values only in
            // responses that carry such a group.
            return GetAttributeIntegerValue(IppConstants.IppTag.JobAttributes, IppConstants.IppTag.IntegerType, "job-id");
        }

        public int GetJobState()
        {
            // The enum value is decoded through the same big-endian integer path as job-id.
            return GetAttributeIntegerValue(IppConstants.IppTag.JobAttributes, IppConstants.IppTag.EnumType, "job-state");
        }

        public string GetJobStateReasons()
        {
            // Only the first keyword is returned, even when the attribute has several values.
            return GetAttributeStringValue(IppConstants.IppTag.JobAttributes, IppConstants.IppTag.KeywordType, "job-state-reasons");
        }

        public string GetJobUUID()
        {
            return GetAttributeStringValue(IppConstants.IppTag.JobAttributes, IppConstants.IppTag.UriType, "job-uuid");
        }

        // XPlay equivalent: ColorMode
        public List<string> GetColorModesSupported()
        {
            return GetAttributeStringValueList(IppConstants.IppTag.PrinterAttributes, IppConstants.IppTag.KeywordType, "print-color-mode-supported");
        }

        // XPlay equivalent: ColorMode
        public string GetJobColorMode()
        {
            // Reads the printer's default color mode from the printer-attributes group, not a job
            // attribute.
            return GetAttributeStringValue(IppConstants.IppTag.PrinterAttributes, IppConstants.IppTag.KeywordType, "print-color-mode-default");
        }

        #endregion

    }

}
