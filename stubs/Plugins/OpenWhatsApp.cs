// Stand-in for Xamarin.Forms.OpenWhatsApp (not available here): Chat.Open opens a WhatsApp chat,
// which here appears on the device screen (the console).
using System;

namespace Xamarin.Forms.OpenWhatsApp
{
    public static class Chat
    {
        public static void Open(string number, string message)
        {
            Console.WriteLine($"[WhatsApp] chat with {number}:");
            Console.WriteLine(message);
        }
    }
}
