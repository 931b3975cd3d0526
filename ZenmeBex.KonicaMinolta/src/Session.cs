/*
 * Holds the panel language, set at construction, and the print directories, which stay null until
 * assigned.
 */
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using ZenmeBex.Contracts.Dto;
using System.Collections.Generic;

namespace ZenmeBex.KonicaMinolta
{
    class Session
    {
        public PanelLanguage Language { get; set; }
        public IList<PrintDirectory> Directories { get; set; }

        public Session(PanelLanguage language)
        {
            Language = language;
        }
    }
}
