/*
 * An image effect that draws the camera through a shader with a brightness value. SetBrightness
 * starts a flash: Update eases the brightness up to the given peak, then back down to
 * _ActualBrightness, and then idles until the next call.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class CameraFlash : MonoBehaviour {
	public float _ActualBrightness;
	public float _BrightnessUpSpeed;
	public float _BrightnessDownSpeed;
	public float _CurrentBrightness;
	public Shader _CameraFlashShader;
	
	public bool _flashEffectDone = true;

    private float _PeakBrightness = -1.0f;
	private Material mCameraFlashMaterial;
	
	protected void Start () 
	{
		_CurrentBrightness = _ActualBrightness;
		mCameraFlashMaterial = new Material (_CameraFlashShader);
	}
	
	void Update()
	{
		if (_flashEffectDone == true)
		{
			return;
		}

        // Lerp moves a share of the remaining gap each frame; within 0.01 of the peak, the peak
        // becomes -1 so later frames take the fall branch.
        if (_CurrentBrightness < _PeakBrightness)
        {
			_CurrentBrightness = Mathf.Lerp(_CurrentBrightness, _PeakBrightness, _BrightnessUpSpeed * Time.deltaTime);
            if (_PeakBrightness - _CurrentBrightness < 0.01f)
            {
                _PeakBrightness = -1.0f;
            }
        }
        else
        {
			_CurrentBrightness = Mathf.Lerp(_CurrentBrightness, _ActualBrightness, _BrightnessDownSpeed * Time.deltaTime);
            // With _ActualBrightness 1 and a current value of 1.005, the gap is 0.005 and the
            // flash ends.
            if (_CurrentBrightness - _ActualBrightness < 0.01f)
            {
				_flashEffectDone = true;
            }
        }
	}
	
	public void SetBrightness(float _value)
	{
        _PeakBrightness = _value;
		_flashEffectDone = false;
	}

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		mCameraFlashMaterial.SetTexture ("_Source", source);
		mCameraFlashMaterial.SetFloat("_Brightness", _CurrentBrightness);
		Graphics.Blit (source, destination, mCameraFlashMaterial);
	}
}
