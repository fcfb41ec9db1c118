/*
 * Result of a park simulation: visitor counts, unhappy visitors and coverage for each need, five
 * mood counts, and float economy modifiers. Most members are filled by their property names. The
 * mood counts are set only through the happiness setter, which unpacks a nested JSON object into
 * them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GetParkSimulationResponse
	{
		
		public GetParkSimulationResponse ()
		{
		}
		
		public int visitors { get; set; }
		public int unhappy_visitors_food { get; set; }
		public int unhappy_visitors_trash { get; set; }
		public int unhappy_visitors_toilet { get; set; }
		public int unhappy_visitors_souvenir { get; set; }
		public int unhappy_visitors_decoration { get; set; }
		public int unhappy_visitors_animal { get; set; }
		public int alltime_max_visitors { get; set; }
		public int total_visitors { get; set; }
		public int new_visitors { get; set; }
		
		public int coverage_food { get; set; }
		public int coverage_trash { get; set; }
		public int coverage_toilet { get; set; }
		public int coverage_souvenir { get; set; }
		public int coverage_decoration { get; set; }
		public int coverage_animal { get; set; }
		public int coverage_administration { get; set; }
		public int coverage_transport { get; set; }
		public int coverage_breeding { get; set; }
		
		/// <summary>
		/// These five counts are plain fields written by the happiness setter below.
		/// </summary>
		public int VeryHappyCount;
		public int HappyCount;
		public int NeutralCount;
		public int SadCount;
		public int AngryCount;
		
		public float income_modifier { get; set; }
		public float park_income { get; set; }
		public float animal_need_modifier { get; set; }
		public float plant_decay { get; set; }
		public float trash_in_park { get; set; }
		public float trash_fill_modifier { get; set; }
		public float trimness_factor { get; set; }
		
		/// <summary>
		/// Read from the JSON key absence_employee_work, mapping each key string to an integer.
		/// </summary>
		[JsonProperty("absence_employee_work")]
		public Dictionary<string, int> EmployeeData;
		
		public JToken happiness {
			// The getter returns a token holding the integer 0, not the stored counts; read the
			// five count fields instead.
			get { return 0; } 
			
			// Expects an object with the keys veryhappy, happy, neutral, sad and angry, each
			// converted to int. For example, {"veryhappy":3,"happy":5,...} sets VeryHappyCount to
			// 3 and HappyCount to 5.
			set {
				VeryHappyCount = (int)value ["veryhappy"];
				HappyCount = (int)value ["happy"];
				NeutralCount = (int)value ["neutral"];
				SadCount = (int)value ["sad"];
				AngryCount = (int)value ["angry"];
			}
		}
	}
}
