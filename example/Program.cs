/*
 * Runs a console loop that turns each input line into one call on a CetDtmActiveXHandler built
 * around ConsoleUi, then prints that call's result. ConsoleUi plays two roles: it is the UI the
 * handler drives, printing each visibility change, and it is the subscription target. Its Dirty
 * field is the value IsDirty reports back.
 */
using System;
using ZallanexElectric.Cet.FrameDtm;

namespace SE.Cet.InterfacesHandler.Example
{
    /// <summary>
    /// Plays the frame's part: the host UI that the handler drives, and the target it subscribes.
    /// </summary>
    public class ConsoleUi : IUiServiceForCetInterfaces, ICetEventable
    {
        /// <summary>
        /// Set only by the Dirty command: exactly "true" sets it, and any other text, including
        /// "True", clears it.
        /// </summary>
        public bool Dirty;

        public void SetActionAreaVisibleState(bool isVisible)
        {
            Console.WriteLine("Action area visible: " + isVisible);
        }

        public void SetIdentificationVisibleState(bool isVisible)
        {
            Console.WriteLine("Identification visible: " + isVisible);
        }

        public void SetStatusBarVisibleState(bool isVisible)
        {
            Console.WriteLine("Status bar visible: " + isVisible);
        }

        public bool IsDirty()
        {
            return Dirty;
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var ui = new ConsoleUi();
            var handler = new CetDtmActiveXHandler(ui);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splits at the first space only, so "Event <ShowArea> ...</ShowArea>" keeps the
                // XML's own spaces in the argument.
                var parts = line.Split(' ', 2);
                var arg = parts.Length > 1 ? parts[1] : "";
                int result;
                switch (parts[0])
                {
                    case "Event":
                        // Source and event name are fixed; only the XML payload comes from input.
                        result = handler.Event("Example", "ShowArea", arg);
                        break;
                    case "GetProperty":
                        result = handler.GetProperty(arg, out var value);
                        Console.WriteLine(value);
                        break;
                    case "Subscribe":
                        result = handler.Subscribe("Example", arg, ui);
                        break;
                    case "Unsubscribe":
                        result = handler.Unsubscribe("Example", arg);
                        break;
                    case "Dirty":
                        ui.Dirty = arg == "true";
                        // Skips the result print, since no handler call was made.
                        continue;
                    default:
                        Console.WriteLine("Unknown call: " + line);
                        continue;
                }
                // Prints the enum name, such as OK, for the int the handler returned.
                Console.WriteLine((CetResult)result);
            }
        }
    }
}
