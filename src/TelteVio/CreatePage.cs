/*
 * Turns question records into HTML fragments. CreateBody dispatches on the row's F_Type: "231"
 * goes to CreateChoice, "353" and "321" go to CreateBlank, and any other type gives an empty
 * string. Both builders assemble the question text, an answer section and a hidden explanation,
 * then rewrite server image paths to a folder under the application base directory, returning an
 * empty string if anything throws. SplitChoice supplies the option list for choice rows, and
 * CreateIsSubmit separately renders question stems with numbered blanks; startTag and styleCss
 * hold page pieces joined from lookup keys.
 */
using JFTUtility;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelteVio
{ 
    public class CreatePage
    {
        /// <summary>
        /// The constructor fills this with nine lookup strings in fixed order; it is public and
        /// mutable, so anything a caller appends stays for the life of the instance.
        /// </summary>
        public StringBuilder startTag;

        /// <summary>
        /// Keys are concatenated in array order, and some repeat (5126, 5246), so the same lookup
        /// piece is emitted several times.
        /// </summary>
        private static readonly int[] styleCssKeys = new int[]
        {
            5060, 5110, 5126, 5132, 5168, 5206, 5246, 5252, 5126, 5278,
            5246, 5338, 5360, 5388, 5414, 5472, 5510, 5550, 5596, 5624,
            5652, 5246, 5690, 5126, 5712, 5754, 5246, 5788, 5822, 5834,
            5246, 5872, 5908, 5944, 5984, 6024, 5246, 6086
        };

        public string styleCss
        {
            // Rebuilt from the lookup table on every read, with no caching.
            get { return this.BuildStyleCss(); }
        }

        private string BuildStyleCss()
        {
            StringBuilder css = new StringBuilder();
            foreach (int key in styleCssKeys)
            {
                css.Append(StringLookup.Get(key));
            }
            return css.ToString();
        }
        
      	public CreatePage()
        {
            this.startTag = new StringBuilder();
            this.startTag.Append(StringLookup.Get(6106));
            this.startTag.Append(StringLookup.Get(6122));
            this.startTag.Append(StringLookup.Get(6138));
            this.startTag.Append(StringLookup.Get(642));
            this.startTag.Append(StringLookup.Get(6172));
            this.startTag.Append(StringLookup.Get(6190));
            this.startTag.Append(StringLookup.Get(690));
            this.startTag.Append(StringLookup.Get(6206));
            this.startTag.Append(StringLookup.Get(6224));
        }
        
        /// <summary>
        /// Each strQues entry becomes one paragraph: lookup 6308 as opener, the entry's rendered
        /// text, then "&lt;/p&gt;". Only the last entry is first expanded as an option list; every
        /// entry is then split on "||" with a numbered blank placed between consecutive segments.
        /// </summary>
        public string CreateIsSubmit(int number, int probtype, params string[] strQues)
        {
            StringBuilder strResult = new StringBuilder();
            string strLoop = string.Empty;
            
            for (int i = 0; i < strQues.Length; i++)
            {
                strLoop = strQues[i];
                // The last entry is split on "|&|"; a single item is wrapped without a letter,
                // otherwise item j gets choiceLetters[j], so "x|&|y" gives divs "A:&nbsp;x" and
                // "B:&nbsp;y".
                if (i + 1 == strQues.Length)
                {
                    string[] arrayTemp_1 = strQues[i].Split(new string[] { "|&|" }, StringSplitOptions.RemoveEmptyEntries);
                    strLoop = "";
                    for (int j = 0; j < arrayTemp_1.Length; j++)
                    {
                        if (arrayTemp_1.Length == 1)
                        {
                            strLoop += " <div style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' >" + arrayTemp_1[j] + "</div>";
                            break;
                        }
                        strLoop += " <div style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' >" + choiceLetters[j] + ":&nbsp;" + arrayTemp_1[j] + "</div>";
                    }
                }
                string[] arrayConvert_1 = strLoop.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                int nLoopCount = 1;
                int nDividCount = 0;
                int nIntervalInt = 0;
                
                // probtype picks the numbering window. For 351 with number 42, nDividCount is 42 %
                // 40 = 2, so nIndex_1 runs 6 to 11 and blanks are numbered 46, 47 and so on.
                if (probtype == 351)
                {
                    nLoopCount = 5;
                    nIntervalInt = 40;
                    nDividCount = number % nIntervalInt;
                }
                else if (probtype == 352)
                {
                    // For 352 the window starts at 1 and spans every segment, so blanks are
                    // numbered 61, 62, up to 60 plus the segment count minus one.
                    nLoopCount = arrayConvert_1.Length;
                    nIntervalInt = 60;
                    nDividCount = 1;
                }
                else
                {
                    // Any other probtype keeps nLoopCount 1 and nDividCount 0, so nIndex_1 runs 0
                    // to 1 and only the first two segments are emitted, with blanks numbered 0 and
                    // 1 after them.
                    nIntervalInt = 0;
                }
                string stringCode = string.Empty;
                int segmentIndex = 0;
                
                // Each pass appends one segment; the loop breaks right after the last segment so
                // no blank trails it, but when the window ends first the remaining segments are
                // not emitted (for 351 the window is six passes). An empty split leaves the
                // paragraph body empty.
                if (arrayConvert_1.Length > 0)
                 {
                     for (int nIndex_1 = (nDividCount - 1) * nLoopCount + 1; nIndex_1 <= nDividCount * nLoopCount + 1; nIndex_1++)
                     {
                         int blankNumber = nIntervalInt + nIndex_1;
                        stringCode += arrayConvert_1[segmentIndex];
                         if (segmentIndex + 1 == arrayConvert_1.Length)
                         {
                             break;
                         }
                         stringCode += "<span>" + blankNumber + ".</span>";
                        segmentIndex++;
                     }
                 }
                strLoop = stringCode;
                 strResult.Append(StringLookup.Get(6308));
                 strResult.Append(strLoop);
                 strResult.Append("</p>");
             }
            return strResult.ToString();
        }
        public string CreateBody(DataRow dr, int No, string[] Answer, string[] ImageName)
        {
            string strType = dr["F_Type"].ToString();
            #region Switch
            if (strType != null)
            {
                if (!(strType == "231"))
                {
                    if (!(strType == "353"))
                    {
                        if (strType == "321")
                            return this.CreateBlank(dr, No, Answer, ImageName);
                    }
                    else
                        return this.CreateBlank(dr, No, Answer, ImageName);
                }
                else
                    return this.CreateChoice(dr, No, Answer, ImageName);
                #endregion
            }
            return "";
        }
        
        public string CreateBlank(DataRow dr, int No, string[] Answer, string[] ImageName)
        {
            try
            {
                string result = No.ToString();
                string content = dr["F_Context"].ToString();
                dr["F_TestAnswer"].ToString();
                string explain = dr["F_Explain"].ToString();
                this.SplitChoice(dr, Answer);
                string imageGuid = dr["F_ImageGuid"].ToString();
                string remoteImagePath = "/Image/" + ServerInfo.IP + StringLookup.Get(6404) + Common.CurrentCourse.Sign + "/";
                string localImagePath = AppDomain.CurrentDomain.BaseDirectory + "Image/" + Common.CurrentCourse.Sign + "/";
                StringBuilder html = new StringBuilder();
                // Content is split on "%Path%\" markers and one image tag goes between each pair
                // of consecutive pieces, using ImageName[nIndex], number No + nIndex and
                // Answer[nIndex]. For "x%Path%\y%Path%\z" the pieces are x, y, z and images 0 and
                // 1 are numbered No and No+1; since empty pieces are removed, a marker at the very
                // start adds no image. ImageName and Answer need one entry per inserted image,
                // otherwise the exception makes the method return "".
                string[] arrayTemp_1 = content.Split(new string[] { "%Path%\\" }, StringSplitOptions.RemoveEmptyEntries);
                content = string.Empty;
                string Inner = string.Empty;
                for (int nIndex = 0; nIndex < arrayTemp_1.Length; nIndex++)
                {
                    content = content + arrayTemp_1[nIndex];
                    if (nIndex + 1 == arrayTemp_1.Length)
                    {
                        break;
                    }
                    Inner = localImagePath + ImageName[nIndex];
                    string src = @"a" + nIndex;
                    content = content + "<img src=\'" + Inner + StringLookup.Get(6568) + imageGuid + src + StringLookup.Get(6636) + (No + nIndex) + StringLookup.Get(6644) + imageGuid + src + StringLookup.Get(6766) + Answer[nIndex] + StringLookup.Get(6788);
                }
                html.Append("<div  style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' >");
                html.Append(content);
                html.Append("</div>");
                string text2 = string.Empty;
                html.Append("<div  style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' >");
                html.Append("</div>");
                // An empty explanation is shown as "无", inside a fieldset with id correction that
                // starts hidden via display:none.
                text2 = (string.IsNullOrEmpty(explain) ? "无" : explain);
                html.Append("<fieldset style=\'border: 2px solid #BAD3F4; width:95%;display:none\' id=\'correction\'>");
                html.Append("<legend style=\'color:red;font-weight: bold;\'>答案解析</label></legend>");
                html.Append(text2);
                html.Append("</fieldset>");
                // The replace runs over the whole fragment, including text from the database,
                // turning every server image path for the current course into the local path.
                html = html.Replace(remoteImagePath, localImagePath);
                return html.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        
        public string CreateChoice(DataRow dr, int No, string[] Answer, string[] ImageName)
        {  
            try  
            {    
                string result = No.ToString();    
                string content = dr["F_Context"].ToString();    
                string analysis = dr["F_Analysis"].ToString();    
                string explain = dr["F_Explain"].ToString();    
                string choices = this.SplitChoice(dr, Answer);    
                string remoteImagePath = "/Image/" + ServerInfo.IP + StringLookup.Get(6404) + Common.CurrentCourse.Sign + "/";    
                string localImagePath = AppDomain.CurrentDomain.BaseDirectory + "Image/" + Common.CurrentCourse.Sign + "/";    
                // Only the first ImageName entry is used; an empty array throws and the catch
                // returns "".
                string imagePath = localImagePath + ImageName[0];    
                StringBuilder html = new StringBuilder();    
                html.Append("<div  style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' ><img src=\'" + imagePath + "\' /><span>");    
                html.Append(result);    
                html.Append(".</span><span>");    
                html.Append(content);    
                html.Append("</span></div>");    
                html.Append("<div  style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' >");    
                html.Append(choices);    
                html.Append("</div>");    
                // The analysis shows visibly under the standard-answer heading, while the
                // explanation goes into the hidden fieldset; each falls back to "无" when empty.
                string text2 = string.IsNullOrEmpty(analysis) ? "无" : analysis;
                html.Append("<div  style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' >");    
                html.Append("<legend style=\'color:red;font-weight: bold;\'>标准答案</label></legend>");    
                html.Append(text2);    
                html.Append("</div>");    
                text2 = string.IsNullOrEmpty(explain) ? "无" : explain;
                html.Append("<fieldset style=\'border: 2px solid #BAD3F4; width:95%;display:none\' id=\'correction\'>");    
                html.Append("<legend style=\'color:red;font-weight: bold;\'>答案解析</label></legend>");    
                html.Append(text2);    
                html.Append("</div></fieldset>");
                html = html.Replace(remoteImagePath, localImagePath);    
                return html.ToString();  
            }  
            catch (Exception)  
            {    
                return "";  
            }
        }
        
        public string SplitChoice(DataRow dr, string[] UserAnswer)
        {     
            // Options are split on "|&|" with empty entries dropped, so letters follow the
            // remaining options in order. Only rows of type "231" produce markup; other types get
            // an empty string.
            string[] array = dr["F_Choice"].ToString().Split(new string[] { "|&|" }, StringSplitOptions.RemoveEmptyEntries);     
            string text = "";     
            for (int i = 0; i < array.Length; i++)     
            {         
                if (dr["F_Type"].ToString() == "231")        
                { 
                    // An option is pre-checked when UserAnswer[0] contains its letter, so an
                    // answer "AC" checks both A and C; the inputs are disabled for display only,
                    // and each gets the name F_Guid_index. UserAnswer needs at least one entry
                    // whenever options exist.
                    text += string.Format("<div style=\'font-size: 18px; margin-top:10px;margin-bottom:10px;\' ><input disabled=\'true\' " + (UserAnswer[0].Contains(this.choiceLetters[i].ToString()) ? "checked=\'checked\'" : "") + " value=\'{0}\' name=\'{1}\' type=\'radio\'><label>{0}.{2}</label></input></div>", this.choiceLetters[i], dr["F_Guid"] + "_" + i, array[i]);         
                } 
            }     
            return text;
        }
        
        /// <summary>
        /// Option letters by position, index 0 being A, so at most 26 options can be lettered.
        /// </summary>
        private char[] choiceLetters = new char[]
        {        
            'A',        
            'B',        
            'C',        
            'D',        
            'E',        
            'F',        
            'G',        
            'H',        
            'I',        
            'J',        
            'K',        
            'L',        
            'M',        
            'N',        
            'O',        
            'P',        
            'Q',        
            'R',        
            'S',        
            'T',        
            'U',        
            'V',        
            'W',        
            'X',        
            'Y',        
            'Z'
        };
    }
}
