/*
 * Sends a "share" analytics event carrying either a cancel flag or the type of share that
 * completed.
 */
using System.Collections.Generic;

public class ShareListener
{
    public static void ShareCanceled()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("is_canceled", true);

        Keen.Send("share", param);
    }

    public static void ShareComplete(string type)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("type", type);

        Keen.Send("share", param);
    }
}
