using System;
using System.Runtime.InteropServices;

/// <summary>
/// Declarations for the user32 window-state and foreground calls. All of them are private.
/// </summary>
internal sealed class WindowNativeMethods
{
    [DllImport("user32.dll", EntryPoint = "IsIconic")]
    private static extern bool IsIconic(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "ShowWindow")]
    private static extern int ShowWindow(IntPtr hwnd, uint nCmdShow);

    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    private static extern IntPtr GetForegroundWindow();
}

/// <summary>
/// The program's start: one shell application, run on an STA thread as WPF requires.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main()
    {
        new ShellApplication().Run();
    }
}
