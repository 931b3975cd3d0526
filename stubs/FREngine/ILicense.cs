// Stand-in for ABBYY FineReader Engine: an activated licence (serial number, modules, page volume).
namespace FREngine
{
    public interface ILicense
    {
        string SerialNumber { get; }

        /// <summary>
        /// Pages the licence allows per period.
        /// </summary>
        int Volume { get; }

        /// <summary>
        /// Pages left of the volume.
        /// </summary>
        int RemainingPages { get; }

        bool IsModuleAvailable(FREngineModuleEnum module);
    }
}
