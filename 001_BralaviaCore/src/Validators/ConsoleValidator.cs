/*
 * Checks that the console arguments carry a token whose value equals token_executer; if not,
 * Validate records error code "-1". The arguments arrive either raw, to be parsed by
 * ConsoleArgumentsConverter, or as a ready-made dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Bralavia.Core.Converters.Console;
using Bralavia.Core.Entities;
namespace Bralavia.Core.Validators
{
    public class ConsoleValidator : BaseValidator
    {
        private const string token_executer = "TOKEN_EXECUTER_PLACEHOLDER";

        private readonly Dictionary<string,string> _consoleArguments;

        private readonly ConsoleArgumentsConverter _consoleArgumentsConverter;

        public ConsoleValidator()
        {
            _consoleArgumentsConverter = new ConsoleArgumentsConverter();
        }

        public ConsoleValidator(string[] consoleArguments)
            : this()
        {
            _consoleArguments = _consoleArgumentsConverter.Convert(consoleArguments);
        }

        public ConsoleValidator(Dictionary<string, string> consoleArguments):this()
        {
            _consoleArguments = consoleArguments;
        }

        private bool CheckTokenExecution()
        {
            // With no dictionary (the parameterless constructor), the check passes. The "token"
            // lookup uses the dictionary's comparer, which is case-sensitive for the converter's
            // output. The value is compared with invariant-culture rules, so "/token:abc" fails.
            if (_consoleArguments != null && (!_consoleArguments.ContainsKey("token") ||
                !_consoleArguments["token"].Equals(token_executer, StringComparison.InvariantCulture)))
            {
                return false;
            }

            return true;
        }

        public override void Validate()
        {
            if (!CheckTokenExecution())
            {
                Add(new MessageError
                {
                    Code = (-1).ToString(CultureInfo.InvariantCulture),
                    Value = string.Format(CultureInfo.InvariantCulture,"Token execution invalid, closing console.Exit ErrorCode({0})).",  -1)
                });
                // Validate never calls Clear, so each repeated failing call adds another error
                // entry.
                return;
            }
        }

        
    }
}
