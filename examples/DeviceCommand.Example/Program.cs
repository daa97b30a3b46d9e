/*
 * Loads a command from the XML file, sets one named input parameter to the given value and prints
 * the resulting XML; exit code 1 means bad usage or a rejected parameter.
 */
using System.Xml.Linq;
using Valvobex.Cronos.DeviceProtocols.Common;

if (args.Length < 3)
{
    Console.Error.WriteLine("usage: DeviceCommand.Example <command.xml> <input parameter> <value>");
    return 1;
}

var command = new DeviceCommand(XElement.Load(args[0]));
try
{
    command.SetParameterValue(args[1], args[2]);
}
catch (DeviceCommandException e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}

Console.WriteLine(command.XmlData);
return 0;
