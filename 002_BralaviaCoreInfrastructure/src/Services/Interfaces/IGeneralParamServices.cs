/*
 * Looks up typed parameters by group key and subject key; every overload except the first Boolean
 * one also takes a default value.
 */
using System;

namespace Bralavia.Core.Infrastructure.Services.Interfaces
{
    public interface IGeneralParamServices
    {
        Boolean GetBoolean(String GroupKey, String SubjectKey);
        Boolean GetBoolean(String GroupKey, String SubjectKey, bool DefaultValue);
        String GetString(String GroupKey, String SubjectKey, String DefaultValue);
        Int32 GetInt32(String GroupKey, String SubjectKey, Int32 DefaultValue);
    }
}
