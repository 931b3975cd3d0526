/*
 * Picks the descriptor parser for a device vendor and builds it over the authentication service
 * and the scan flow and device repositories. Each mapped vendor gets a new concrete parser wrapped
 * in a DescriptorParserLogDecorator, and unmapped vendors get the shared Empty parser.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend.DescriptorParsers;

namespace ZenmeBex.ScanBackend
{
    public class DescriptorParserFactory
    {
        /// <summary>
        /// One instance shared by every caller that hits the default branch; because the field is
        /// not readonly, reassigning it changes what later unmapped vendors receive.
        /// </summary>
        public static IDescriptorParser Empty= new EmptyDescriptorParser();

        /// <summary>
        /// The three dependencies are passed unchanged to the concrete parser; the decorator only
        /// receives the built parser.
        /// </summary>
        public static IDescriptorParser Create(Vendors vendor, IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository devRepo)
        {
            switch (vendor)
            {

                // Both Kyosera variants share the Kyocera parser (".kyo").
                case Vendors.Kyocera:
                case Vendors.Kyosera_FS:
                    return new DescriptorParserLogDecorator(new KyoceraDescriptorParser(service,flowRepo,devRepo));
                case Vendors.KM:
                    return new DescriptorParserLogDecorator(new KMDescriptorParser(service,flowRepo,devRepo));
                case Vendors.Xerox:
                    return new DescriptorParserLogDecorator(new XeroxDescriptorParser(service, flowRepo, devRepo));
                // Sharp and Emcl (".json") descriptions go through the generic JSON parser.
                case Vendors.Sharp:
                case Vendors.Emcl:
                    return new DescriptorParserLogDecorator(new JsonDescriptorParser(service, flowRepo, devRepo));
                case Vendors.Hp_Pull:
                    return new DescriptorParserLogDecorator(new HpDescriptorParser(service, flowRepo, devRepo));
                case Vendors.Lexmark:
                    return new DescriptorParserLogDecorator(new LexmarkWebDescriptorParser(service, flowRepo, devRepo));
                case Vendors.Epson:
                    return new DescriptorParserLogDecorator(new EpsonDescriptorParser(service, flowRepo, devRepo));
               
                // Any vendor not listed above, including a newly added enum member, lands here and
                // gets Empty directly, without a log decorator.
                default:
                    return Empty;
            }

           
        }
    }
}
