namespace SDK.Common
{

    /// <summary>
    /// Each notice carries a single string parameter, whose content the interface leaves open.
    /// </summary>
    internal interface IAdListener
    {
        //load success
        void onLoaded(string param);

        //load error
        void onError(string param);

        //dismiss ad
        void onDismissed(string param);
    }
}
