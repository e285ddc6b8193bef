/*
 * Declares SDK startup by app id and a string-taking test call.
 */
namespace SDK.Common
{

    internal interface SDKClient
    {
        void startSDK(string app_id);
        void showTest(string str);
    }
}
