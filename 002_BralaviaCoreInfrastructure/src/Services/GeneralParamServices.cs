using Bralavia.Core.Entities;
using Bralavia.Core.Infrastructure.Services.Interfaces;
using Bralavia.Core.Interfaces;

namespace Bralavia.Core.Infrastructure.Services
{
    /// <summary>
    /// Each method forwards to the static WELVOLIA.Common.GeneralParam lookup; the injected
    /// connection is only handed to the Repository base and is not used by these lookups.
    /// </summary>
    public class GeneralParamServices : Repository, IGeneralParamServices
    {
        public GeneralParamServices(IWgdbConnectionAdapter connection) : base(connection) { }

        /// <summary>
        /// This overload supplies no default, so the missing-key result is whatever
        /// GeneralParam.GetBoolean decides.
        /// </summary>
        public bool GetBoolean(string GroupKey, string SubjectKey) => WELVOLIA.Common.GeneralParam.GetBoolean(GroupKey, SubjectKey);

        public bool GetBoolean(string GroupKey, string SubjectKey, bool DefaultValue) => WELVOLIA.Common.GeneralParam.GetBoolean(GroupKey, SubjectKey, DefaultValue);

        public string GetString(string GroupKey, string SubjectKey, string DefaultValue) => WELVOLIA.Common.GeneralParam.GetString(GroupKey, SubjectKey, DefaultValue);

        public int GetInt32(string GroupKey, string SubjectKey, int DefaultValue) => WELVOLIA.Common.GeneralParam.GetInt32(GroupKey, SubjectKey, DefaultValue);

    }
}
