/*
 * Server message for the version_config event; when it arrives, it replaces
 * CachePvp.sCVersionConfig with itself.
 */
namespace Mp.Pvp
{
    using OSNet;

    public class SCVersionConfig : SCMessage
    {
        public bool canRank;
        public bool isMaintainRank;

        public override string GetEvent()
        {
            return "version_config";
        }

        public override void OnData()
        {
            CachePvp.sCVersionConfig = this;
        }
    }
}
