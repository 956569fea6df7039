/*
 * Wraps a generic resource in an LAppModel as a standing 2D character, without Live2D, that says
 * lines from a list of messages. Initialize stores the resource and loads the message list from
 * the saved home-scene value, falling back to one built-in message. It then applies message 0
 * through SetDefaultResource. A non-idle StartRandomMotion picks a random message and passes its
 * asset, voice and text to StartMotion. IsMotionFinished counts down a wait between lines once all
 * character voices have stopped. Subclasses supply how the resource is checked, named and set.
 */
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

// 立絵2Dキャラクター取得機構.
public abstract class CStanding2DResourceTypeCharacter<ResourceType> : LAppModel
{
    /// <summary>
    /// Initialize argument that carries the resource, along with the controller passed to the base
    /// argument.
    /// </summary>
    public class CCStanding2DResourceTypeCharacterInitializeArgument : CLAppModelInitializeArgument
    {
        public ResourceType m_resource = default(ResourceType);

        public CCStanding2DResourceTypeCharacterInitializeArgument(LAppModelProxy in_controller, ResourceType in_resource) : base(in_controller)
        {
            m_resource = in_resource;
        }
    }

    //! リソースデータの参照.
    protected ResourceType m_resource = default(ResourceType);
    protected List<CMessageInformation> m_messages; //!< メッセージ情報.
    protected float waitTime; //!< セリフ間のウエイトタイム

    // 初期化処理.
    public override CHTObject Initialize(CHTObject in_argument)
    {
        // The cast throws if the caller passes any other argument type, so Initialize requires
        // this nested argument class.
        CCStanding2DResourceTypeCharacterInitializeArgument t_initializeArgument = (CCStanding2DResourceTypeCharacterInitializeArgument)in_argument;

        // 引数をコピー.
        base.Initialize(in_argument);

        //! リソースに関わらないモデルか.
        m_notLive2D = true;

        m_resource = t_initializeArgument.m_resource;

        //! デフォルトのモデル名情報をメッセージ情報にいれて取得時にバグらないように
        if (SingletonMonoBehaviour<CHTInstanceManager>.Instance.IsValueExist(SaveKey.Id.HomeSceneMessageInformation))
        {
            m_messages = SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CMessageInformationES2IOWrapper>(SaveKey.Id.HomeSceneMessageInformation).value;

            // A saved but empty list falls back to the default, so SetDefaultResource below always
            // finds an entry at index 0.
            if (m_messages.Count <= 0)
            {
                SetDefaultMessageInformation();
            }
        }
        else
        {
            SetDefaultMessageInformation();
        }

        // デフォルトのリソースを張っておく.
        SetDefaultResource();

        // 初期化完了.
        initialized = true;

        // 初期化した事を返却する.
        return this;
    }

    //! デフォルトのメッセージ情報をセットする。
    protected void SetDefaultMessageInformation()
    {
        //! キャラクターの名前.
        charaName = "yousuke";

        //! メッセージ情報.
        m_messages = new List<CMessageInformation>();

        //! メッセージ.
        CMessageInformation message = new CMessageInformation();
        message.message = "No Message.";
        message.message_id = 1;
        message.voice_file_name = "msg_01_t_001.mp3";
        message.assetbundle_name = "texture/home/character/character_01_d_01_joy";
        message.asset_name = "character_01_d_01_joy";
        m_messages.Add(message);
    }

    // パスの検査を行う.
    protected override string checkPath(string path)
    {
        return path;
    }

    // モーションの開始(ランダム).
    public override void StartRandomMotion(string name, int priority)
    {
        // The idle path also changes waitExecute and waitTime, even though it starts no motion.
        waitExecute = 25f;

        // モーション達と時間の始点.
        Log.Info("LAppModel StartRandomMotion " + name + "," + priority, Log.ERichTextColor.normal);

        int now_no = -1;

        waitTime = 2f;

        string motion_name = GetNowResourceName();

        string voice_name = null;

        string message = null;

        // "idle" keeps the two-second wait and starts nothing, while any other name plays a random
        // line with no wait.
        if (name != "idle")
        {
            waitTime = 0f;

            now_no = GetStartMotionNumberRandom(name);

            motion_name = m_messages[now_no].asset_name;

            // The voice path is the file name under "sounds/", e.g. "msg_01_t_001.mp3" becomes
            // "sounds/msg_01_t_001.mp3".
            voice_name = "sounds/" + m_messages[now_no].voice_file_name;

            message = m_messages[now_no].message;

            beforeMotionNo = now_no;

            StartMotion(CreateStartMotionArgument(name, now_no, priority, motion_name, voice_name, message));
        }
    }

    public override int GetStartMotionNumberRandom(string in_name)
    {
        // Unity's integer Random.Range excludes the upper bound, so three messages give an index
        // of 0, 1 or 2.
        return Random.Range(0, m_messages.Count);
    }

    // 描画する処理.
    public override void Draw()
    {
        // なにもしない
    }

    //! モーションが再生出来るか.
    protected override bool IsMotionFinished()
    {
        // Every path returns false; this method only runs the timer between lines.
        if (SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance.isAllSoundStop())
        {
            waitTime -= Time.deltaTime;
            if (waitTime <= 0f)
            {
                StartTalkWaitTime();

                // After a countdown ends, the wait restarts at 200 seconds of silence before it
                // can fire again.
                waitTime = 200f;

                return false;
            }
        }
        return false;
    }

    // 一定時間話しかけない
    protected bool StartTalkWaitTime()
    {
        waitExecute = 7f;
        return true;
    }

    // デフォルトのリソースを設定する.
    protected bool SetDefaultResource()
    {
        // Index 0 always exists here, because Initialize fills m_messages before this runs.
        beforeMotionNo = 0;

        return SetResource(CreateStartMotionArgument(string.Empty, 0, 0, m_messages[beforeMotionNo].asset_name, "sounds/" + m_messages[beforeMotionNo].voice_file_name, m_messages[beforeMotionNo].message));
    }

    protected abstract bool IsExistResource();

    protected abstract string GetNowResourceName();

    protected abstract bool SetResource(CHTObject in_argument);
}
