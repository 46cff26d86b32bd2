/// <summary>
/// Instance builds one T on first access while _inst is null, calling TalkingDataGA.OnStart then.
/// </summary>
class Singleton<T> where T: new ()
{
    static T _inst;

    public static T Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new T();
				TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "腾讯-应用宝");
            }

            return _inst;
        }
    }
}
