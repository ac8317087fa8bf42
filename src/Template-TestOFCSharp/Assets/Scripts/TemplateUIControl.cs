/*
 * A generic MonoBehaviour that stores a page manager through initWithUI and then runs its button
 * and label setup hooks, which are empty here.
 */
using UnityEngine;

namespace Template
{
	public class TemplateUIControl<TemplatePageManager> : MonoBehaviour {
		private TemplatePageManager _pageManager;
		void Start () {
		
		}

		void Update () {
			
		}

		public void initWithUI(TemplatePageManager pageManager)
		{
			// The manager is stored before the setup hooks run, so those hooks can use it.
			this._pageManager = pageManager;
			this.initButtonEvent();
			this.initLabel();
		}

		void initButtonEvent()
		{
		
			
		}
		void handleButtonEvent(GameObject obj)
		{
		}



		void initLabel()
		{
			
		}

		public void setXXXLabel(string str)
		{
			
		}

	}}
