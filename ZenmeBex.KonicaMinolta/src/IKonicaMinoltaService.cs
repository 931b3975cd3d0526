/*
 * Internal contract for a service that can be started and stopped.
 */
namespace ZenmeBex.KonicaMinolta
{
    interface IKonicaMinoltaService
    {
        void Start();
        void Stop();
    }
}
