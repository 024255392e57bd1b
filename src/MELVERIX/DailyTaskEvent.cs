namespace MELVERIX
{
    /// <summary>
    /// The server's state of one daily task (QDailyTaskData): its config id, how far it is done
    /// and whether its prize was claimed.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"DailyTaskEvent")]
    public class DailyTaskEvent
    {
        [ProtoBuf.ProtoMember(1, Name=@"id")] public int id;
        [ProtoBuf.ProtoMember(2, Name=@"progress")] public int progress;
        [ProtoBuf.ProtoMember(3, Name=@"is_claimed")] public bool is_claimed;
    }
}
