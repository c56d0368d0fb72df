/*
 * Small helpers in the style of PHP's range, shuffle and rand, plus a line reader. Each random
 * helper builds its own Random seeded with the current millisecond (0..999). Calls made within the
 * same millisecond therefore produce the same numbers.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace PhpCompat
{	
	public class PhpHelper
	{
		public PhpHelper()
		{
		}
        /// <summary>
        /// Makes Length rounds, each swapping two random positions. A round that picks the same
        /// index twice changes nothing. Values are only exchanged, so the result is always a
        /// reordering of the input.
        /// </summary>
        public void shuffle(ref Array sarray)
        {
            int r1,r2;
            object temp,temp2;
            Random rand;        
            rand = new Random(DateTime.Now.Millisecond);
            
            for (int i=0;i<sarray.Length;i++)
            {
                r1 = rand.Next(sarray.Length);
                r2 = rand.Next(sarray.Length);
                if (r1 != r2)
                {
                    temp = sarray.GetValue(r1);
                    temp2 = sarray.GetValue(r2);
                    
                    sarray.SetValue(temp,r2);   
                    sarray.SetValue(temp2,r1);
                }
            }
        }
        /// <summary>
        /// Same swap procedure as the Array overload, on an int array.
        /// </summary>
        public void shuffle(ref int[] sarray)
        {
            int r1,r2;
            int itemp,itemp2;
            Random rand;        
            rand = new Random(DateTime.Now.Millisecond);
            
            for (int i=0;i<sarray.Length;i++)
            {
                r1 = rand.Next(sarray.Length);
                r2 = rand.Next(sarray.Length);
                if (r1 != r2)
                {
                    itemp = sarray[r1];
                    itemp2 = sarray[r2];
                    
                    sarray[r2] = itemp;                                                                           
                    sarray[r1] = itemp2;
                }
            }
        }
        /// <summary>
        /// low is included and high is not: range(0,78) gives 0..77. high below low gives a
        /// negative size and throws.
        /// </summary>
        public int[] range(int low,int high)
        {
            int[] temp = new int[high-low];
            
            int count = 0;
            
            for (int i = low; i<high; i++)
            {
                temp[count] = i;
                count++;
                
            }
            
            return temp;
        }
        public int rand(int min,int max)
        {
            Random r = new Random(DateTime.Now.Millisecond);
            // Next excludes its upper bound, so adding 1 includes max: rand(0,1) returns 0 or 1.
            return r.Next(min,max + 1);
        }
        public int rand()
        {
            Random r = new Random(DateTime.Now.Millisecond);
            return r.Next();
        }
        /// <summary>
        /// Reads until Peek reports end of file; an empty file gives an empty list, and a missing
        /// file throws from the StreamReader constructor.
        /// </summary>
        public ArrayList ReadLines(string filename)
        {
            ArrayList r = new ArrayList();
            StreamReader sr = new StreamReader(filename);
            
            while(sr.Peek() >= 0) r.Add(sr.ReadLine());
            sr.Close();

            return r;
        }        	
	}
}
