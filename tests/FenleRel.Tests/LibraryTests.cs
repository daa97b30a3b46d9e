/*
 * Tests library-wide services: the logger's level filter, the version numbers, the last-error
 * record left by a failing call, and ThermalValue unit conversion. LogMessage is static, so the
 * logger test detaches its handler in finally; otherwise later log messages would keep going into
 * this test's list.
 */
using FenleRel;
using FenleRel.Exceptions;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void Logger_SendsMessagesAtTheLevelSet()
    {
        var messages = new List<string>();
        EventHandler<LogEventArgs> handler = (_, e) => messages.Add(e.Message);
        Logger.LogMessage += handler;
        try
        {
            Logger.SetLevel(LogLevel.Info);
            Assert.Equal(LogLevel.Info, Logger.GetLevel());
            Assert.Contains("log level set to 3", messages);

            Logger.SetLevel(LogLevel.Error);
            messages.Clear();
            // At Error level the failure for x is logged, and at Off the failure for y is not,
            // which leaves exactly one message.
            Assert.Throws<ErrorException>(() => Identity.FromIp("x"));
            Logger.SetLevel(LogLevel.Off);
            Assert.Throws<ErrorException>(() => Identity.FromIp("y"));
            Assert.Equal(new[] { "not an IPv4 address: x" }, messages);
        }
        finally
        {
            Logger.LogMessage -= handler;
        }
    }

    [Fact]
    public void Version_StringStartsWithItsNumbers()
    {
        Assert.StartsWith($"{FenleRel.Version.Major()}.{FenleRel.Version.Minor()}.{FenleRel.Version.Patch()}",
            FenleRel.Version.VersionString());
    }

    [Fact]
    public void Error_AFailingCallLeavesItsCodeConditionAndMessage()
    {
        Assert.Throws<ErrorException>(() => Identity.FromIp("256.1.1.1"));

        var error = Error.GetLastError();
        Assert.True(error.IsError());
        Assert.Equal(ErrorCondition.InvalidIdentity, error.GetErrorCondition);
        Assert.Equal((int)ErrorCondition.InvalidIdentity, Error.GetLastErrorCode());
        Assert.Equal("not an IPv4 address: 256.1.1.1", Error.GetLastErrorMessage());
    }

    [Fact]
    public void ThermalValue_ConvertsBetweenUnitsAndFormats()
    {
        var kelvin = new ThermalValue(300, TemperatureUnit.Kelvin);
        var celsius = kelvin.AsCelcius();
        Assert.Equal(TemperatureUnit.Celsius, celsius.unit);
        // 300 K − 273.15 = 26.85 °C, and 26.85 × 9/5 + 32 = 80.33 °F.
        Assert.Equal(26.85, celsius.value, 6);
        Assert.Equal(80.33, celsius.AsFahrenheit().value, 6);
        var fahrenheit = new ThermalValue(212, TemperatureUnit.Fahrenheit);
        // 212 °F is 100 °C, which is 373.15 K; Format rounds 26.85 to one decimal.
        Assert.Equal(373.15, fahrenheit.AsKelvin().value, 6);
        Assert.Equal("26.9 °C", celsius.Format());
    }
}
