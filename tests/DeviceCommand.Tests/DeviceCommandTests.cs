/*
 * Tests of DeviceCommand built from one command XML: a round trip through XmlData, input and
 * output values set and read by name and by index, the error flag, the parts a valid command
 * needs, and the failing cases. Each test parses a new command from the same constant, so a change
 * made in one test never reaches another.
 */
using System.Xml.Linq;
using Valvobex.Cronos.DeviceProtocols.Common;
using Xunit;

public class DeviceCommandTests
{
    /// <summary>
    /// The inputs are gain at index 0 and mode at index 1, and the only output is ok; mode and ok
    /// are empty elements and so start with no value.
    /// </summary>
    private const string Xml =
        "<command id='7' name='SetGain' description='Sets gain' asynchronous='true' category='video' priority='high'>" +
        "<inputs><parameter name='gain'>5</parameter><parameter name='mode' /></inputs>" +
        "<outputs><parameter name='ok' /></outputs></command>";

    private static DeviceCommand Parse(string xml = Xml) => new DeviceCommand(XElement.Parse(xml));

    [Fact]
    public void XmlData_ReadsBackAsTheSameCommand()
    {
        var again = new DeviceCommand(Parse().XmlData);

        Assert.True(again.IsValid);
        // The lower-case priority 'high' is expected to come back as HIGH.
        Assert.Equal((7, "SetGain", "Sets gain", true, "video", DeviceCommandPriority.HIGH),
            (again.Identifier, again.CommandName, again.Description, again.Asynchronous, again.Category, again.Priority));
        int gain = 0;
        object? mode = null;
        Assert.True(again.GetParameterValue("gain", ref gain));
        Assert.Equal(5, gain);
        // The empty mode element comes back as no value, so the getter gives false.
        Assert.False(again.GetParameterValue("mode", ref mode));
        Assert.Equal("ok", Assert.Single(again.Outputs).ParameterName);
    }

    [Fact]
    public void InputValues_SetAndReadByNameAndIndex()
    {
        var cmd = Parse();
        object? value = null;
        string text = "";

        // Index 1 is mode, the second parameter of the inputs block.
        Assert.True(cmd.SetParameterValue(1, "auto"));
        Assert.True(cmd.GetParameterValue("mode", ref text));
        Assert.Equal("auto", text);
        Assert.True(cmd.SetParameterValue("gain", 9));
        Assert.True(cmd.GetParameterValue(0, ref value));
        // The boxed int 9 comes back as set, not as text, because the value has not been through
        // XML.
        Assert.Equal(9, value);
    }

    [Fact]
    public void OutputValues_SetAndReadByNameAndIndex()
    {
        var cmd = Parse();
        object? value = null;
        bool ok = false;

        Assert.True(cmd.SetReturnParameterValue(0, true));
        Assert.True(cmd.GetReturnParameterValue("ok", ref ok));
        Assert.True(ok);
        // A string is stored as given and read back by index as the same string, not as a bool.
        Assert.True(cmd.SetReturnParameterValue("ok", "false"));
        Assert.True(cmd.GetReturnParameterValue(0, ref value));
        Assert.Equal("false", value);
    }

    [Fact]
    public void Error_SetAndClearedInXml()
    {
        var cmd = Parse();

        cmd.SetError("busy");
        var failed = new DeviceCommand(cmd.XmlData);
        Assert.True(failed.Error);
        Assert.Equal("busy", failed.ErrorMsg);

        cmd.ClearError();
        Assert.False(new DeviceCommand(cmd.XmlData).Error);
        // Clearing the error removes the errorMsg attribute rather than leaving it empty.
        Assert.Null(cmd.XmlData.Attribute(XmlNames.ErrorMsgXName));
    }

    [Theory]
    [InlineData("category")]
    [InlineData("inputs")]
    [InlineData("outputs")]
    public void MissingRequiredAttributeOrBlock_LeavesCommandInvalid(string name)
    {
        var data = XElement.Parse(Xml);
        // Each name is either an attribute or an element, so one of these two lines removes it and
        // the null-conditional call skips the other.
        data.Attribute(name)?.Remove();
        data.Element(name)?.Remove();

        Assert.False(new DeviceCommand(data).IsValid);
    }

    [Fact]
    public void UnknownParameterName_Throws()
    {
        var cmd = Parse();
        object? value = null;

        Assert.Throws<DeviceCommandException>(() => cmd.SetParameterValue("nope", 1));
        Assert.Throws<DeviceCommandException>(() => cmd.GetReturnParameterValue("nope", ref value));
    }

    [Fact]
    public void IndexPastTheEnd_GivesFalse()
    {
        var cmd = Parse();
        object? value = null;

        // Only two inputs exist, so index 2 is past the end and gives false, while an unknown name
        // throws.
        Assert.False(cmd.SetParameterValue(2, 1));
        Assert.False(cmd.GetReturnParameterValue(1, ref value));
    }

    [Fact]
    public void ListValue_MakesXmlDataFail()
    {
        var cmd = Parse();
        cmd.SetParameterValue("gain", new List<object> { 1, 2 });

        // The command is expected to fail with DeviceCommandException, not with the
        // NotSupportedException that the parameter's own XmlData throws for a list.
        Assert.Throws<DeviceCommandException>(() => cmd.XmlData);
    }
}
