/*
 * InputKey opens the touch keyboard filled with the Text object's content, and Update copies the
 * typed text back once the keyboard reports done.
 */
using UnityEngine;

public class SampleInputKey : MonoBehaviour {
    UnityEngine.UI.Text text;

    // 編集中のキーボードあれば選択する
    UnityEngine.TouchScreenKeyboard keyboard;

    void Start() {
        text = GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>();
    }


    void Update() {
        // 編集が終了してたらテキストフィールドへセットする
        if (keyboard != null && keyboard.done) {
            text.text = keyboard.text; //入力された文字を取得
        }
    }

    // キーボード起動用ボタンイベント
    public void InputKey() {
        keyboard = TouchScreenKeyboard.Open(text.text, TouchScreenKeyboardType.NamePhonePad);
    }
}
