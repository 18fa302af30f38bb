using System;
using System.Collections;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

/** 
 * Transform following a Curvy Spline
 * 
 * This Behavior object moves in the scene using a Curvy Spline
 * 
 * Unless UpdateIn is set to Manual, the position along the spline is constantly updated
 * based on the Speed value using CurvySpline.MoveFast (using the Clamping setting).
 * 
 */

 [Obsolete("Use SplineController instead!")]
[ExecuteInEditMode]
public class FlyFollowSpline : MonoBehaviour {
	
	#region ### Serialized Fields ###
   public CurvySplineBase Spline;										// The Spline
   public CurvyClamping Clamping; 										// How to Clamp the position along the Spline
   [Range(0,1)]
   public float InitialF;												// Initial TF
   public float Speed;													// Speed of movement (in units per second)
   public bool Forward=true;											// Direction of movement (TRUE=Forwards,FALSE=Backwards)
   public CurvyUpdateMethod UpdateIn;									// When to update the position
	#endregion

	#region ### Private fields ###
   /// <summary>
   /// mTF is the normalized position along the spline, from 0 to 1.
   /// </summary>
   private float mTF;
	public float TF {
		set { mTF = value;}
		get { return mTF; }
	} 
	public int Dir
	{
		get { return (Forward) ? 1 : -1; }
		set
		{
			bool fwd = value >= 0;
			if (fwd != this.Forward)
				this.Forward = fwd;
		}
	}
    bool isMoving = false;//移动中
	Transform mTransform;
	Vector3 targetPos;
	Vector3 targetTan;
	Vector3 targetUp;
	#endregion

    public bool needTransformPointFlag = true;

    public UnityEvent overEvents = new UnityEvent();
    #region ### MonoBehaviour API ###
   public void Start() {

        StartCoroutine(StartMove());

    }
    [ContextMenu("Test")]
    public void ReStart()
    {
        StartCoroutine(StartMove());
    }

    public void MoveOver()
    {
        if (overEvents != null)
            overEvents.Invoke();
        isMoving = false;
    }
   /// <summary>
   /// Waits until the spline is initialized before placing the transform; moving starts only after
   /// that.
   /// </summary>
   IEnumerator StartMove() {
      mTF = InitialF;
      // Direction comes from Forward, so Speed is forced to be non-negative.
      Speed = Mathf.Abs(Speed);
      mTransform = transform;
      if (Spline) {
         // Make sure the Spline has been fully initialized
         while (!Spline.IsInitialized) {
            yield return null;
         }
         InitPosAndRot();
      } 
        isMoving = true;
   }
   void Update() {
      if (UpdateIn==CurvyUpdateMethod.Update)
         doUpdate();
   }
   void LateUpdate() {
      if (UpdateIn==CurvyUpdateMethod.LateUpdate)
         doUpdate();
   }
   void FixedUpdate() {
      if (UpdateIn==CurvyUpdateMethod.FixedUpdate)
         doUpdate();
   }
   void doUpdate() {
        if (!isMoving)
            return;

        if (!Spline || !Spline.IsInitialized)
         return;
      if (Application.isPlaying) {
         int dir = Dir;
         // Move along the Spline
         Spline.MoveFast(ref mTF, ref dir, Speed * Time.deltaTime, Clamping);
		
         // Update Transform
			getInterpolatedSourcePosition(Spline,mTF,out targetPos,out targetTan,out targetUp);
			transform.position = targetPos;

         Dir = dir;

         // Reaching 0.99 counts as the end, because clamped motion may never report exactly 1.
         // Only a forward path reaches it.
         if (mTF >= 0.99f)
            {
                MoveOver();
            }
      } else {
         // In edit mode the object is only snapped to InitialF, so it can be previewed without
         // moving.
         InitPosAndRot();
      }
   }

   void getInterpolatedSourcePosition(CurvySplineBase spline, float tf, out Vector3 position, out Vector3 tangent, out Vector3 up)
   {
      position = spline.Interpolate(tf);
      tangent = spline.GetTangent(tf, position);
      up = spline.GetOrientationUpFast(tf);
      // Interpolate returns local coordinates; they are converted to world space unless the flag
      // is off.
      if (needTransformPointFlag)
      {
          position = spline.transform.TransformPoint(position);
          tangent = spline.transform.TransformDirection(tangent);
          up = spline.transform.TransformDirection(up);
      }
   }
   #endregion

   void InitPosAndRot()
   {
      if(!Spline)
         return;
      // The object is placed only when it is not already at the local point.
      if (Spline.Interpolate(InitialF)!=mTransform.position)
      {
			getInterpolatedSourcePosition(Spline,InitialF,out targetPos,out targetTan,out targetUp);
			mTransform.position = targetPos;
      }
    }
}
