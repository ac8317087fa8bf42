using UnityEngine;


	public class TouchCamera : MonoBehaviour
	{
		//Change this to to see which zoom mode would behave best.
		public ZoomMethod zoomMethod;
		public enum ZoomMethod
		{
			Position,
			FOV
		}
		//Set Positions of Camera
		Vector3 defaultPos=Vector3.zero;
		
		//Orthographic Default Zoom
		float defaultOrthoSize=1;
		float zoomAmount;
		
		float idealZoomAmount=1;
		
		//Screen sizes.
		float maxScreenW=1920;
		float maxScreenH=1082;
		float screenWight=1280;
		float screenHiegt=720;
		
		float curScreenW;
		float curScreenH;
		float remainingW;
		float remainingH;
		
		//Increase this to make the camera zoom in and out faster.
		float zoomSpeed=0.1f;
		
		float minZoomAmount=0.71f;
		float maxZoomAmount=1f;
		//Increase this to make the camera travel to its destination faster.
		float SmoothSpeed=16;
		float maxOffsetX;
		float maxOffsetY;
		float offsetX;
		float offsetY;
		//缓动速度
		Vector3 currentVelocity=Vector3.zero;
		//缓动
		float smoothTime=0.05f;

		private tk2dCamera gameCamera;

		/// <summary>
		/// 一个外部用来刷新视角的属性
		/// </summary>
		public float IdealZoomAmount
		{
			get { return idealZoomAmount; }
			set 
			{
				//Ideal zoom amount must be value between our min and max zoom values.
				idealZoomAmount=Mathf.Clamp(value, minZoomAmount, maxZoomAmount);
			}
		}
		//=========测试句柄========
            public static TouchCamera Instance {
                get;
                set;
            }

		//Public method for increasing and decreasing zoom value.
		public float ZoomAmount
		{
			get
			{
				return zoomAmount;
			}
			set
			{
				//Still has to stay within our min and max values.
				zoomAmount=Mathf.Clamp(value, minZoomAmount, maxZoomAmount);
				//This switch statement is just for visualizing the two scaling methods.
				switch (zoomMethod) 
				{
				case ZoomMethod.FOV:
					//This scales the camera.
					gameCamera.ZoomFactor=zoomAmount;
					break;
				}
			}
		}
		float OffsetX
		{
			get
			{
				return offsetX;
			}
			set
			{
				offsetX=Mathf.Clamp(value, -maxOffsetX, maxOffsetX);
			}
		}
		float OffsetY
		{
			get
			{
				return offsetY;
			}
			set
			{
				offsetY=Mathf.Clamp(value, -maxOffsetY, maxOffsetY);
			}
		}
		//==========================
		Transform cacheTran;

		DragRecognizer dragGesture;
		PinchRecognizer pr;
		void Awake()
		{
			base.enabled=false;

			cacheTran=transform;
			Instance=this;

			gameCamera=gameObject.GetComponent<tk2dCamera>();
		}
		void OnDestroy()
		{
			if(dragGesture!=null)
			{
				dragGesture.OnGesture-=OnDrag;
			}
			if(pr!=null)
			{
				pr.OnGesture-=OnPinch;
			}
		}
		void Update()
		{
			//=====缩放更新=====
			ZoomAmount=Mathf.Lerp(ZoomAmount, IdealZoomAmount, Time.deltaTime*SmoothSpeed);


		}
		void LateUpdate()
		{
			//当不处于摇晃中摇晃时做的动作
			if(!LeanTween.isTweening(gameObject))
			{
				cacheTran.position=Vector3.SmoothDamp(cacheTran.position, new Vector3(OffsetX, OffsetY, -10), ref currentVelocity, smoothTime);
			}
		}
		public void SetDefaults()
		{
			defaultPos=gameCamera.transform.position;
			defaultOrthoSize=gameCamera.ZoomFactor;

			maxZoomAmount=gameCamera.ZoomFactor;
			zoomAmount=defaultOrthoSize;

			CalculateOffsetPosition();
			dragGesture=GetComponent<DragRecognizer>();
			pr=GetComponent<PinchRecognizer>();
			if(dragGesture!=null)
				dragGesture.OnGesture+=OnDrag;
			if(pr!=null)
				pr.OnGesture+=OnPinch;
			ResetZoomPosition();
		}
		private void CalculateOffsetPosition()
		{
			//当前视窗口显示的范围
			curScreenW=screenWight/IdealZoomAmount;
			curScreenH=screenHiegt/IdealZoomAmount;
			//最大视窗显示范围-当前视窗显示范围 ==剩余超出范围
			remainingW=maxScreenW-curScreenW;
			remainingH=maxScreenH-curScreenH;
			//上面是平分两端.
			float remW=remainingW*0.5f;
			float remH=remainingH*0.5f;
			maxOffsetX=(remW/(maxScreenW*0.5f)*9.2f);
			maxOffsetY=remH/(maxScreenH*0.5f)*0.9f;
		}

		private void ResetZoomPosition()
		{
			OffsetX=cacheTran.position.x;
			OffsetY=cacheTran.position.y;

			cacheTran.position=new Vector3(OffsetX, OffsetY, -10);
		}
		void OnDrag(DragGesture gesture)
		{
			if(gesture.Fingers.Count>1)
				return;

			if(gesture.Phase==ContinuousGesturePhase.Started)
			{
				return;
			}

			if(gesture.Phase==ContinuousGesturePhase.Updated)
			{
				//方向...
				Vector2 v=Camera.main.ScreenToWorldPoint(gesture.Position);
				OffsetX=cacheTran.position.x+gesture.DeltaMove.Centimeters().x;
				OffsetY=cacheTran.position.y+gesture.DeltaMove.Centimeters().y;

			}
		}
		void OnSwipe(SwipeGesture gesture)
		{
			Vector2 v=Camera.main.ScreenToWorldPoint(gesture.Position);
			Debug.Log(gesture.Direction.ToString()+":"+gesture.Move.Centimeters()+","+v);
		}
		void OnPinch(PinchGesture gesture)
		{
			IdealZoomAmount+=(zoomSpeed*gesture.Delta.Centimeters());
			CalculateOffsetPosition();
			ResetZoomPosition();
		}
		

		
		public void DisableTouch()
		{
			if(dragGesture!=null)
			{
				dragGesture.OnGesture-=OnDrag;
			}
			if(pr!=null)
			{
				pr.OnGesture-=OnPinch;
			}
			enabled=false;
		}
	}
