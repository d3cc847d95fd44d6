/*
 * Copies console arguments onto same-named properties of a settings object by reflection and
 * reports each step through one log callback. The injected converter turns the raw argument array
 * into a key/value map, kept in DictArguments, and each remaining key is matched against the
 * public properties of the settings object. The log text is passed once, either with false at the
 * end or with true after an exception, which is caught here and not rethrown.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Bralavia.Core.Interfaces.Console;

namespace Bralavia.Core.Builders.Console
{
  public class ArgsSettingsServices : IArgsSettingsServices
  {
    private readonly string[] _consoleArguments;
    private readonly IConsoleArgumentsConverter _consoleArgumentsConverter;

    public System.Collections.Generic.Dictionary<string, string> DictArguments { get; private set; }

    public ArgsSettingsServices(string[] consoleArguments)
      : this(consoleArguments, new Converters.Console.ConsoleArgumentsConverter())
    {
    }

    public ArgsSettingsServices(string[] consoleArguments, IConsoleArgumentsConverter consoleArgumentsConverter)
    {
      _consoleArguments = consoleArguments ?? throw new ArgumentNullException(nameof(consoleArguments));
      _consoleArgumentsConverter = consoleArgumentsConverter ?? throw new ArgumentNullException(nameof(consoleArgumentsConverter));
    }

    public void Apply<S>(S consoleArgsSettings, Action<string, bool> onLogMessage)
    {
      var builder = new StringBuilder();
      builder.AppendLine("Applying console arguments in settings...");
      try
      {
        DictArguments = _consoleArgumentsConverter.Convert(_consoleArguments);
        // Removing "token" here keeps it out of the matched-argument log and the property
        // assignment. DictArguments still holds it.
        var dictArgsSettings = DictArguments?.Where(kvp => kvp.Key != "token").ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        if (dictArgsSettings != null)
        {
          // The "ERROR_KEY" filter only affects this log listing; such entries still reach the
          // property loop below.
          foreach (var arg in dictArgsSettings.Where(k => k.Value != "ERROR_KEY"))
          {
            builder.AppendLine("Argument matched succesfully:");
            builder.AppendLine("- key = '" + arg.Key + "'");
            builder.AppendLine("- value = '" + arg.Value + "'");
          }

          foreach (var property in consoleArgsSettings?.GetType().GetProperties())
          {
            // Matching ignores case: an argument "loglevel" sets a property named "LogLevel".
            var kvpItem = dictArgsSettings.FirstOrDefault(d => d.Key.ToUpperInvariant() == property.Name.ToUpperInvariant());
            // When nothing matches, FirstOrDefault gives a default pair with a null key, so
            // properties without an argument are left unchanged.
            if (!kvpItem.Equals(default(System.Collections.Generic.KeyValuePair<string, string>)))
            {
              var prevValue = property.GetValue(consoleArgsSettings);
              var newValue = kvpItem.Value;

              builder.AppendLine("Replace setting '" + property.Name + "' value:");
              builder.AppendLine($"- from = '{prevValue}'");
              builder.AppendLine("- to = '" + newValue + "'");

              // Values are assigned as strings, so a matching property of another type makes
              // SetValue throw, and the catch below logs that with the error flag.
              property.SetValue(consoleArgsSettings, kvpItem.Value);
            }
          }
        }

        builder.AppendLine("...Applied console arguments in settings.");

        onLogMessage?.Invoke(builder.ToString(), false);
      }
      catch (Exception ex) when (ex != null)
      {
        builder.AppendLine("Exception: " + ex.Message + ".");
        builder.AppendLine("StackTrace: " + ex.StackTrace + ".");
        onLogMessage?.Invoke(builder.ToString(), true);
      }
    }
  }
}
