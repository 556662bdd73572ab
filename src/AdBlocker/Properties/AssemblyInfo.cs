using System.Runtime.InteropServices;

// The GUID names the mutex that lets only one instance run.
[assembly: Guid("C049BAE4-7353-459D-8F0C-046F700CD98A")]
