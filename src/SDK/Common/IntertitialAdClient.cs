/*
 * Declares ad calls: set a listener, load, show, or load and show together.
 */
namespace SDK.Common
{

    internal interface IntertitialAdClient
    {
        void setAdListener();

        void loadAds(string param);

        void loadAndShowAds(string param);

        void showAds(string param);
        void showTest(string str);
    }
}
