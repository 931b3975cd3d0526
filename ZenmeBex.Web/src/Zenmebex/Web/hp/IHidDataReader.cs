/*
 * Reads HID report batches, signals completion and yields a string result.
 */
using System;
using OXPd.Service.Accessories;

namespace ZenmeBex.Web.hp {
    interface IHidDataReader {
        Boolean IsFinished();
        void Read(HidReport[] data);
        String Result();
    }
}
