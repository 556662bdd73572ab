using System.Runtime.InteropServices;

// The GUID names the mutex that lets only one instance run.
[assembly: Guid("548404C7-8A1A-4EC6-BF66-3E61537D1BC5")]
