using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace ZenmeBex.Client
{
    /// <summary>
    /// While hooked, answers Yes to the WebBrowser's "Security Alert": a thread of its own watches this
    /// process's windows being shown and clicks that dialog's Yes button. An alert about a certificate
    /// (one with a View Certificate button) is left to the user.
    /// </summary>
    internal static class WindowsInterop
    {
        private const uint EventObjectShow = 0x8002;
        private const uint WmQuit = 0x0012;
        private const uint BmClick = 0x00F5;

        private delegate void WinEventProc(IntPtr hook, uint eventType, IntPtr hwnd, int idObject, int idChild, uint thread, uint time);

        // Kept in a field so the delegate outlives the native hook that calls it.
        private static readonly WinEventProc Proc = OnShow;
        private static uint _threadId;

        public static void Hook()
        {
            var hooked = new ManualResetEvent(false);
            new Thread(() =>
            {
                var hook = SetWinEventHook(EventObjectShow, EventObjectShow, IntPtr.Zero, Proc, (uint) Process.GetCurrentProcess().Id, 0, 0);
                _threadId = GetCurrentThreadId();
                hooked.Set();
                // The hook's calls arrive while this thread waits for messages, until Unhook's WM_QUIT.
                while (GetMessage(out var msg, IntPtr.Zero, 0, 0) > 0)
                {
                }
                UnhookWinEvent(hook);
            }) {IsBackground = true}.Start();
            hooked.WaitOne();
        }

        public static void Unhook()
        {
            PostThreadMessage(_threadId, WmQuit, IntPtr.Zero, IntPtr.Zero);
        }

        private static void OnShow(IntPtr hook, uint eventType, IntPtr hwnd, int idObject, int idChild, uint thread, uint time)
        {
            var title = new StringBuilder(64);
            GetWindowText(hwnd, title, title.Capacity);
            if (title.ToString() == "Security Alert" && FindWindowEx(hwnd, IntPtr.Zero, "Button", "&View Certificate") == IntPtr.Zero)
            {
                PostMessage(FindWindowEx(hwnd, IntPtr.Zero, "Button", "&Yes"), BmClick, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Msg
        {
            public IntPtr Hwnd;
            public uint Message;
            public IntPtr WParam;
            public IntPtr LParam;
            public uint Time;
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetWinEventHook(uint eventMin, uint eventMax, IntPtr module, WinEventProc proc, uint processId, uint threadId, uint flags);

        [DllImport("user32.dll")]
        private static extern bool UnhookWinEvent(IntPtr hook);

        [DllImport("user32.dll")]
        private static extern int GetMessage(out Msg msg, IntPtr hwnd, uint filterMin, uint filterMax);

        [DllImport("user32.dll")]
        private static extern bool PostThreadMessage(uint threadId, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hwnd, StringBuilder text, int count);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr after, string className, string title);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();
    }
}
