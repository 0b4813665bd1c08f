/*
 * Base for server messages: each one names its event and handles its own data.
 */
namespace OSNet
{
    public abstract class SCMessage
    {
        public abstract string GetEvent();

        public abstract void OnData();
    }
}
