using UnityEngine;
using UnityEngine.UI;

namespace ProgressBar
{
	[RequireComponent (typeof(Image))]
	public class ProgressRadialBehaviour : MonoBehaviour , Utils.IIncrementable , Utils.IDecrementable 
	{
		private Image m_Fill;
		private float m_Value;
        [SerializeField]
		private Text m_AttachedText;
	

		public float ProgressSpeed;
		public bool TriggerOnComplete;
		[SerializeField]
		private Utils.OnCompleteEvent OnCompleteMethods;

		// Value of the Progress Bar displayed as a percentage.
		// between 0 and 100
		public float Value{

			get{
				
				return Mathf.Round(m_Value * 100);

			}
			set {

				SetFillerSizeAsPercentage (value);
			
			}

		}

		/// <summary>
		/// The transitory value is making the progress bar go slowly
		/// instead of directly reaching its "final value"
		/// Final Value: m_Value
		/// </summary>
		/// <value>The transitory value.</value>
		public float TransitoryValue{
			// Moves toward m_Value at ProgressSpeed per second. At speed 0.5, going from 0 to 1
			// takes 2 seconds.
			get;
			private set;
		}

		// Makes you know when a progress bar reach it's final value.
		public bool isDone{
			get{ 
				return m_Value == 1;
			}
		} 

		// Makes you know if a progress bar is paused  or not
		public bool isPaused{

			get{
				return TransitoryValue == m_Value;
			}
		}
        public GameObject circlebar;


	private void Start ()
		{
			m_Fill = GetComponent<Image> ();
			// Target is full, with the fill drawn from 0, so the bar animates to complete. Any
			// value set before Start is overwritten here.
			m_Value = 1;
			SetFillerSize (0);
		}

		private void Update (){

			if (TransitoryValue != m_Value) {

				float sign = m_Value - TransitoryValue;


				if (sign > 0) {

					TransitoryValue += ProgressSpeed * Time.deltaTime;
					// Clamped so the bar never overshoots its target.
					if (TransitoryValue >= m_Value) {
						TransitoryValue = m_Value;
					}

				} else if (sign < 0) {	
					

					TransitoryValue -= ProgressSpeed * Time.deltaTime;
					if (TransitoryValue <= m_Value) {
						TransitoryValue = m_Value;
					}

				} 
				if (TransitoryValue >= 1) {
					TransitoryValue = 1;
				} else if (TransitoryValue < 0) {
					TransitoryValue = 0;
				}
	
				SetFillerSize (TransitoryValue);

				// Inside the changing-value branch, this fires once, on the frame the bar reaches
				// 1.
				if (TriggerOnComplete && isPaused && isDone) {
					OnComplete ();
				}
			}


		}

		public void SetFillerSize (float fill)
		{
			
			if (m_AttachedText) {
				m_AttachedText.text = Mathf.RoundToInt (fill*100).ToString() + " %";

			}
			m_Fill.fillAmount = fill;
		}


		public void SetFillerSizeAsPercentage (float Percent)
		{
			// Percent in, fraction stored: 150 clamps to 1 and -20 clamps to 0.
			m_Value = (Percent/100);

			//Make sure that we don't have crazy numbers
			if (m_Value < 0) {
				m_Value = 0;
			} else if (m_Value > 1) {
				m_Value = 1;
			}
				
		
		}

		public void OnComplete ()
		{
            // Hides circlebar before the listeners run.
            circlebar.SetActive(false);
			OnCompleteMethods.Invoke ();
		}


		/// <summary>
		/// Increments the value.
		/// PS: You are not going "in" the value. This is a percentage
		/// </summary>
		/// <param name="inc">Inc.</param>
		public void IncrementValue (float inc)
		{
			// inc is in percent: 25 adds 0.25.
			m_Value += inc / 100;

			if (m_Value > 1) {
				m_Value = 1;
			}
		}

		/// <summary>
		/// Decrements the value.
		/// PS: You are not going "in" the value. This is a percentage
		/// </summary>
		/// <param name="dec">Dec.</param>
		public void DecrementValue (float dec)
		{
			m_Value -= dec / 100;

			if (m_Value < 0) {
				m_Value = 0;
			}
		}
	}
}
