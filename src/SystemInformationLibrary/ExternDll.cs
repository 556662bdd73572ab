/*
 * Holds the native library name shared by the interop declarations.
 */
namespace SystemInformationLibrary
{
    class ExternDll
    {
        public const string User32 = "user32.dll";
    }
}
