using System;

namespace Crayfish
{
    /// <summary>
    /// The trial and the licence. The first start records when the trial began; the trial
    /// holds for TRIAL_DAYS from then. A licence code is kept only when the vendor's key check
    /// accepts it.
    /// </summary>
    public class LicenceManager
    {
        private const int TRIAL_DAYS = 30;
        private RegistryManager m_Registry;

        public LicenceManager(RegistryManager registry)
        {
            m_Registry = registry;
            if (m_Registry.TrialStart == null)
            {
                m_Registry.TrialStart = DateTime.UtcNow;
            }
        }

        public bool IsTrialStillValid()
        {
            return DateTime.UtcNow < m_Registry.TrialStart.Value.ToUniversalTime().AddDays(TRIAL_DAYS);
        }

        public bool CheckIsValidLicence()
        {
            string code = m_Registry.LicenceCode;
            return code != null && LicenceKeyCheck.Accepts(code);
        }

        public bool InstallLicence(string code)
        {
            if (!LicenceKeyCheck.Accepts(code))
            {
                return false;
            }
            m_Registry.LicenceCode = code;
            return true;
        }
    }
}
