using System;
using Siemens.Energy.Siprotec.ALMCryptLibrary;

var library = ALMCryptLibrary.Instance;
foreach (var key in args)
{
    Console.WriteLine($"{key} ALMInitibrary: \"{library.ALMInitibrary(key, out uint val)}\", val 0x{val:x}");
    Console.WriteLine($"{key} GrantSimulate: {library.GrantSimulate(key)}");
    Console.WriteLine($"{key} GrantLicenseAutoTrial: \"{library.GrantLicenseAutoTrial(key, true)}\"");
    Console.WriteLine($"{key} FreeDIGSI5License: {library.FreeDIGSI5License(key)}");
}
library.Dispose();
