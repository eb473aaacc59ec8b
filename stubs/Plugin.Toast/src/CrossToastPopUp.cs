// Stands in for Plugin.Toast: a toast is written to standard output and recorded, as a device would show it briefly.
using System;
using System.Collections.Generic;
using Plugin.Toast.Abstractions;

namespace Plugin.Toast
{
    public static class CrossToastPopUp
    {
        public static IToastPopUp Current { get; set; } = new StandInToastPopUp();
    }

    public class StandInToastPopUp : IToastPopUp
    {
        private readonly List<string> messages = new List<string>();

        /// <summary>Every toast shown so far, oldest first.</summary>
        public IReadOnlyList<string> Messages
        {
            get
            {
                lock (messages)
                {
                    return messages.ToArray();
                }
            }
        }

        public void ShowToastError(string message, ToastLength toastLength = ToastLength.Long)
        {
            lock (messages)
            {
                messages.Add(message);
            }

            Console.WriteLine("Toast (error): " + message);
        }
    }
}

namespace Plugin.Toast.Abstractions
{
    public interface IToastPopUp
    {
        void ShowToastError(string message, ToastLength toastLength = ToastLength.Long);
    }

    public enum ToastLength
    {
        Short,
        Long
    }
}
