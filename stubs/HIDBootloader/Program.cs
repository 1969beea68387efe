// Stand-in for the device maker's HID bootloader, which cannot be had here. It flashes nothing:
// it says that it ran and exits, so that the Update path of the AM43 Updating Utility can go on.
using System;

namespace HIDBootloader
{
    static class Program
    {
        static int Main()
        {
            Console.WriteLine("HID bootloader stand-in ran; it flashes no firmware.");
            return 0;
        }
    }
}
