/*
 * Pairs the rhythm scene result with the stage end API response.
 */
using UnityEngine;
using api.response.data; 

public class StageResultParams : IMemoryData
{
    public ResultData rhythmSceneData;
    public StageEnd apiResponseData;
}
