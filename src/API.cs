using System;
using System.Collections.Generic;

namespace Sputnik
{
    public static class Main_DLLImport
    {
        public static void Main()
        {
        }
    }

    public class DLLImport_MessageBox : SPKDLLImport
    {
        /// <summary>
        /// With CharSet.Unicode the marshaller binds MessageBoxW, so the text and caption strings
        /// go out as UTF-16.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "MessageBox", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int MessageBox(int hWnd, string lpText, string lpCaption, int uType);
        public override string Name
        {
            get { return "w_messagebox"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            // Params is indexed directly, so a call with fewer than four arguments throws
            // ArgumentOutOfRangeException.
            var result = DLLImport_MessageBox.MessageBox((Int32)Params[0].GetSv(paramStack).RealSv, (String)Params[1].GetSv(paramStack).RealSv, (String)Params[2].GetSv(paramStack).RealSv, (Int32)Params[3].GetSv(paramStack).RealSv);
            // The int result is the ID of the button the user pressed.
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_GetMessageExtraInfo : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "GetMessageExtraInfo")]
        public static extern int GetMessageExtraInfo();
        public override string Name
        {
            get { return "w_getmessageextrainfo"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            // The value relates to the last message retrieved by the calling thread.
            var result = DLLImport_GetMessageExtraInfo.GetMessageExtraInfo();
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_MapVirtualKey : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "MapVirtualKey")]
        public static extern uint MapVirtualKey(uint uCode, uint uMapType);
        public override string Name
        {
            get { return "w_mapvirtualkey"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            var result = DLLImport_MapVirtualKey.MapVirtualKey((UInt32)Params[0].GetSv(paramStack).RealSv, (UInt32)Params[1].GetSv(paramStack).RealSv);
            // A result of 0 means no translation exists for the given code and map type.
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_keybd_event : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "keybd_event")]
        public static extern void keybd_event(sbyte bVk, sbyte bScan, uint dwFlags, int dwExtraInfo);
        public override string Name
        {
            get { return "w_keybd_event"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            // No result is stored in rs.Sv, since keybd_event returns nothing.
            DLLImport_keybd_event.keybd_event((SByte)Params[0].GetSv(paramStack).RealSv, (SByte)Params[1].GetSv(paramStack).RealSv, (UInt32)Params[2].GetSv(paramStack).RealSv, (Int32)Params[3].GetSv(paramStack).RealSv);
        }
    }

    public class DLLImport_VkKeyScan : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "VkKeyScan")]
        public static extern short VkKeyScan(short ch);
        public override string Name
        {
            get { return "w_vkkeyscan"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            var result = DLLImport_VkKeyScan.VkKeyScan((Int16)Params[0].GetSv(paramStack).RealSv);
            // The low byte is the virtual-key code and the high byte the shift state (1 Shift, 2
            // Ctrl, 4 Alt). For example, 0x0141 means key 0x41 with Shift, and -1 means no key
            // produces the character.
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_SendInput : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendInput")]
        public static extern uint SendInput(uint cInputs, IntPtr pInputs, int cbSize);
        public override string Name
        {
            get { return "w_sendinput"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            // The arguments are the number of INPUT structures, a pointer to that many of them in
            // unmanaged memory, and the byte size of one structure. The result is how many were
            // inserted, and 0 when input was blocked.
            var result = DLLImport_SendInput.SendInput((UInt32)Params[0].GetSv(paramStack).RealSv, (IntPtr)Params[1].GetSv(paramStack).RealSv, (Int32)Params[2].GetSv(paramStack).RealSv);
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_GetAsyncKeyState : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "GetAsyncKeyState")]
        public static extern short GetAsyncKeyState(uint vKey);
        public override string Name
        {
            get { return "w_getasynckeystate"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            var result = DLLImport_GetAsyncKeyState.GetAsyncKeyState((UInt32)Params[0].GetSv(paramStack).RealSv);
            // The high bit is set while the key is down, and the result arrives as a short, so a
            // held key reads negative (0x8000 gives -32768).
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_GetKeyState : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "GetKeyState")]
        public static extern short GetKeyState(uint nVirtKey);
        public override string Name
        {
            get { return "w_getkeystate"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            var result = DLLImport_GetKeyState.GetKeyState((UInt32)Params[0].GetSv(paramStack).RealSv);
            // The high bit marks the key as down and the low bit as toggled; for example, -127
            // (0xFF81) means down with the toggle on.
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_GetTickCount : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "GetTickCount")]
        public static extern int GetTickCount();
        public override string Name
        {
            get { return "w_gettickcount"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            // The 32-bit millisecond count is read as signed, so it turns negative after about
            // 24.8 days of uptime and wraps to 0 after about 49.7 days.
            var result = DLLImport_GetTickCount.GetTickCount();
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

    public class DLLImport_GetTickCount64 : SPKDLLImport
    {
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "GetTickCount64")]
        public static extern long GetTickCount64();
        public override string Name
        {
            get { return "w_gettickcount64"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, bsn.GoldParser.Parser.IToken myToken)
        {
            // This 64-bit count does not wrap within any realistic uptime, unlike w_gettickcount.
            var result = DLLImport_GetTickCount64.GetTickCount64();
            DotNet.ObjectToSv(rs.Sv, result);
        }
    }

}
