/*
 * Holds one serializable animation event (target hash, fire time, method name with an optional
 * typed value, loop flag and attached object); Init saves EventTime so that Reset can restore it.
 */
using UnityEngine;

[System.Serializable]
public class AnimEvents
{
    
    public enum MethodValueType
    {
        INT,
        FLOAT,
        STRING,
        NONE
    }
    
    		public int TargetNameHash = 0;
    		public float EventTime = 0.0f;
    		public string Method;
    		public bool EventLoop = false;
    		public MethodValueType ValueType;
    		public string MethodValue;
    		public GameObject AttachedObject = null;
    		float defaultFireTime;
    
    		public float DefaultFireTime {get { return defaultFireTime; }}
    
    		/// <summary>
    		/// Call this before Reset, or Reset sets EventTime to 0.
    		/// </summary>
    		public void Init () 
    		{
    			defaultFireTime = EventTime;
    		}
    
    		public void Reset () 
    		{
    			EventTime = defaultFireTime;
    		}
}
