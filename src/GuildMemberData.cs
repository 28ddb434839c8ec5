/*
 * A guild member's id, name, honor, current and previous position, and member type.
 */
using System.Xml.XPath;
using UnityEngine;

public class GuildMemberData
{
    public string PlayerId;
    public string Name;
    public int HonorPoints;
    public int Position;
    public int LastPosition;
    public GuildMemberType MemberType;
}
