/*
 * Holds the shell library name that the native icon calls import.
 */
namespace NotifyIconLibrary
{
    class ExternDll
    {
        public const string Shell32 = "shell32.dll";
    }
}
