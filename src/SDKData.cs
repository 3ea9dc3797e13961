/*
 * Holds a user id and two key strings as plain public fields.
 */
using UnityEngine;

public class SDKData
{
    public string UserId;
    public string WasabiiKey;
    public string ZalvanorKey;
}
