/*
 * Declares the eye-blink states an animation steps through and the interface a platform implements
 * so the framework can load files, models and textures and log text.
 */
namespace live2d.framework
{
	enum EYE_STATE
	{
	    STATE_FIRST, ///< 動き始め  
	    STATE_INTERVAL, ///< まばたきしていない状態  
	    STATE_CLOSING, ///< 閉じている途中  
	    STATE_CLOSED, ///< 閉じている状態  
	    STATE_OPENING ///< 開いている途中  
	}
	
    public interface IPlatformManager
    {
		byte[]				loadBytes(string path);
		string				loadString(string path);
		ALive2DModel		loadLive2DModel(string path);
		
		//loadTextureのNo.コールバック受けとる
		void				loadTexture(ALive2DModel model, int no, string path);
        void                log(string txt);
    }
}
