/*
 * Value struct holding one Facebook message's id, sender, text and time.
 */
using LitJson;

public struct FaceBookMessage
{
    public string id;
    public string from_id;
    public string from_name;
    public string message;
    public string created_time;
}
