/*
 * Device contract kept apart from IBaseRepository. It has its own lookups by id and IP, a
 * uniqueness check, and counts by device kind or by licence.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts
{
    public interface IDeviceRepository
    {
        /// <summary>
        /// All, Get and GetByIp default to active = true, so inactive devices appear only when a
        /// caller passes false.
        /// </summary>
        IQueryable<Device> All(bool active = true, params Expression<Func<Device, IBaseEntity>>[] includes);

        Device Get(long id, bool active = true);

        Device GetByIp(string ip, bool active = true);

        void Update(Device device);

        void Delete(Device device);

        void CheckUniqueness(Device device);

        int Count(bool mfp);

        /// <summary>
        /// Active devices that hold the licence.
        /// </summary>
        int Count(MfpLicense license);
    }
}
