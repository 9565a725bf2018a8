/*
 * Checks a WWW reply by spinning until the request is done and logging its body. It returns an
 * error message for a transport error, an empty body or a body not starting with "OK$", and
 * returns an empty string otherwise.
 */
using UnityEngine;

public class DEF_NETWORK
{
    public const string URL_CASHKIGHT = "https://scores.example";

    public static long SERVER_TIME = -1;

    public static string CheckNeworkError(WWW www)
    {
        while (!www.isDone) { }

		DEF.DEBUG("Packet : " + www.text);
		if (!string.IsNullOrEmpty(www.error))
        {
            // 네트워크 에러
            return "Network Error\n" + www.error;
        }
        else if (string.IsNullOrEmpty(www.text))
        {
            return "Error Data null\n";
        }
        else if (!www.text.StartsWith("OK$"))
        {
            return "Error false packet\n" + www.text;
        }
        return "";
    }
}
