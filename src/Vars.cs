using UnityEngine;

/// <summary>
/// Tween basic values.
/// </summary>
public class Vars : MonoBehaviour{
    public enum Tween{
       easetype, name, amount, x, y, z, space, 
		   time, delay, looptype, 
		   onstart,onstarttarget, onstartparams,
		   onUpdate, onupdatetarget, onupdateparams,
		   onComplete,onCompletetarget, onCompleteparams,  
		   ignoretimescale, speed,
		   rotation,
           islocal, orienttopath, looktarget, looktime, axis,
           /// Sound Tween Parameters
           audioclip,
           audiosource,
           volume,
           pitch,
   
           /// Colour Tweening Specific Keys
           from,
           to,
           color,
           r,
           g,
           b,
           a,
           NamedColorValue,
           includechildren,
           alpha,
   
           position,
   
           path,
           movetopath,
           lookahead,
   
           scale,
    }
} // Just make easy call those variables.
