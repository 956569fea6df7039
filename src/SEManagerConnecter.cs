/*
 * On Awake, loads a sound-manager prefab from Resources, instantiates it and parents it under the
 * RhythmManager object. Volume, Init and ManageSE calls are then forwarded to its BCSEManager
 * component.
 */
using UnityEngine;

public class SEManagerConnecter : MonoBehaviour
{

  private BCSEManager m_seManager;
  private bool isAndroid;

  public float Volume
  {
    get { return m_seManager.Volume; }
    set { m_seManager.Volume = value; }
  }

  // Awake.
  private void Awake()
  {
    GameObject res = Resources.Load<GameObject>("Prefabs/Rhythm/CRISoundManager");
    // isAndroid is set to true here and nowhere else, so Init always forwards.
    isAndroid = true;
    GameObject newObj = (GameObject)Instantiate(res);
    newObj.transform.SetParent(GameObject.Find("RhythmManager").transform);
    m_seManager = newObj.GetComponent<BCSEManager>();
  }

  //初期化
  public void Init()
  {
    if (isAndroid)
    {
      m_seManager.Init();
    }
  }

  //音再生
  public void ManageSE(SEManageID id)
  {
    m_seManager.ManageSE(id);
  }
}
