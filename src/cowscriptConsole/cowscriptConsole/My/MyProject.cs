/*
 * Holds one shared Computer instance, built once when the class initializes.
 */
using Microsoft.VisualBasic.Devices;


namespace cowscriptConsole.My
{
    // The VB My namespace of the project: My.Computer.
    internal static class MyProject
    {
        public static Computer Computer { get; } = new Computer();
    }
}
