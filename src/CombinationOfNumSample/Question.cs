using UnityEngine;
using System.Collections.Generic;

namespace CombinationOfNumSample
{
	/// <summary>
	/// One round of the puzzle: the starting numbers and a target made from two or more of them,
	/// combined left to right under the same rules as the tiles, so every target can be reached by
	/// dragging.
	/// </summary>
	public class Question
	{
		private int maxnum;
		private string[] optset;
		private int[] ininums;
		private int anotheradd;
		private bool isAnotherAddMode;
		private int givenresult;
		private string solution = string.Empty;

		// The operators are the first maxopt of + - * /, in the order of the operator tiles' indexopt.
		public Question(int maxnum, int maxopt) {
			this.maxnum = maxnum;
			optset = new string[maxopt];
			System.Array.Copy(new string[]{"+","-","*","/"}, optset, maxopt);
			ininums = new int[maxnum];
		}

		public void setIniNums() {
			setIniNums(new List<NumTh1>());
		}

		// Tiles still on the board keep their numbers; the rest are drawn from 1 to 9.
		public void setIniNums(List<NumTh1> nums) {
			for (int i = 0; i < maxnum; i++) {
				if (i < nums.Count) {
					ininums[i] = nums[i].number;
				}
				else {
					ininums[i] = Random.Range(1, 10);
				}
			}
			if (isAnotherAddMode) {
				anotheradd = Random.Range(1, 10);
			}
		}

		public void findSolution() {
			List<int> unused = new List<int>();
			for (int i = 0; i < maxnum; i++) {
				unused.Add(i);
			}
			int count = Random.Range(2, maxnum + 1);
			givenresult = takeRandom(unused);
			solution = givenresult + string.Empty;
			for (int step = 1; step < count; step++) {
				int num = takeRandom(unused);
				List<string> allowed = new List<string>();
				foreach (string opt in optset) {
					if (canCombine(givenresult, opt, num)) {
						allowed.Add(opt);
					}
				}
				string used = allowed[Random.Range(0, allowed.Count)];
				if (step > 1) {
					solution = "(" + solution + ")";
				}
				solution += " " + used + " " + num;
				givenresult = combine(givenresult, used, num);
			}
			if (isAnotherAddMode) {
				solution = "(" + solution + ") + " + anotheradd;
				givenresult += anotheradd;
			}
		}

		private int takeRandom(List<int> unused) {
			int index = Random.Range(0, unused.Count);
			int num = ininums[unused[index]];
			unused.RemoveAt(index);
			return num;
		}

		// As NumTh1.OnCollisionEnter2D: no result below zero, and only exact division.
		private bool canCombine(int a, string opt, int b) {
			if (opt == "-") {
				return b <= a;
			}
			if (opt == "/") {
				return a == 0 || (b > 0 && b <= a && a % b == 0);
			}
			return true;
		}

		private int combine(int a, string opt, int b) {
			if (opt == "+") {
				return a + b;
			}
			else if (opt == "-") {
				return a - b;
			}
			else if (opt == "*") {
				return a * b;
			}
			return a == 0 ? 0 : a / b;
		}

		public int getGivenResult() {
			return givenresult;
		}

		public bool isResultSameInitialNum() {
			foreach (int num in ininums) {
				if (num == givenresult) {
					return true;
				}
			}
			return isAnotherAddMode && anotheradd == givenresult;
		}

		public int[] getIniNums() {
			return ininums;
		}

		public int getAnotherAdd() {
			return anotheradd;
		}

		public void turnOnAnotherAddMode() {
			isAnotherAddMode = true;
		}

		public void turnOffAnotherAddMode() {
			isAnotherAddMode = false;
		}

		public void printDebugLogSolution() {
			Debug.Log(solution + " = " + givenresult);
		}
	}
}
