/*
 * Lock request body; CardLockApi fills card_lock_info with exactly one entry.
 */
using System.Collections.Generic;

// カードロック/ロック解除通信リクエストパラメータ
public class RequestCardLockParams : BaseRequestParams
{
    public List<CardLockInfo> card_lock_info;
}
