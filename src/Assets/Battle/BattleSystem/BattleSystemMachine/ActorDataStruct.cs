/*
 * Bundles a list of AISystemControl objects with two settable integers, Number and Index.
 */
using System.Collections.Generic;

public class ActorDataStruct
{
    /// <summary>
    /// The capacity of 16 only reserves space: the list starts empty and can grow past it.
    /// </summary>
    public List<AISystemControl> actorDataList = new List<AISystemControl>(16);

    public int Number
    {
        get; set;
    }
    
    public int Index
    {
        get; set;
    }

}
