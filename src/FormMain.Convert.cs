// FormMain: doConvert, which downloads, converts and delivers the first item of the queue.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
using SHDocVw;
using mshtml;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.FileIO;

namespace iTube
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Processes the first row of listViewList from start to finish. It builds encoder option
        /// strings from the row's columns and the form's settings, downloads through the
        /// site-specific request method, converts with this.process, and then moves, imports or
        /// transfers the result. All UI changes go through Invoke. The next item is started with
        /// doConvertDelegate.BeginInvoke, so every run after the first executes on a thread-pool
        /// thread. Exits that remove the row and still see rows start the next run, while some
        /// error exits keep the row and leave the queue stopped.
        /// </summary>
        private void doConvert()
        {
            // Base name returned by the download method. The delivery steps below may append
            // underscores to it until the target file name is free, and the final log entry
            // records that adjusted value.
            string name;
            // Columns read from the row throughout: Text is the page URL, SubItems[2] the site
            // type, [3] the conversion type, [4] the destination file path, [5] the device, [6]
            // the aspect, [7] the quality and [8] the original video id. Columns [2], [3], [5],
            // [6] and [7] go through Int32.Parse, so a non-numeric value throws. The parses before
            // the first try block are not caught here.
            string URL = this.listViewList.Items[0].Text;
            // Quality is compared with MOV_QUALITY_HIGH only to pick the bitrate below. The
            // YouTube, Dailymotion and FC2 download requests also receive it.
            int quality = Int32.Parse(this.listViewList.Items[0].SubItems[7].Text);
            // Frame-size option for the encoder. It stays empty when the device or aspect matches
            // none of the cases below, and then no -s option is passed.
            string geo = "";
            // Mirror-filter option, filled from hanten_check just after the device switch.
            string hanten;

            // Picks the -s WIDTHxHEIGHT size by device (SubItems[5]) and aspect (SubItems[6]). For
            // iPod, phone, tablet and Walkman, the 16:9 size keeps the 4:3 width. For example,
            // iPod 320x240 becomes 320x180, since 320 × 9 / 16 = 180, and tablet 1024x768 becomes
            // 1024x576.
            switch (Int32.Parse(this.listViewList.Items[0].SubItems[5].Text))
            {
                case MOV_FOR_IPOD:
                    if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_4_3)
                    {
                        geo = " -s 320x240 ";
                    }
                    else if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_16_9)
                    {
                        geo = " -s 320x180 ";
                    }
                    break;
                case MOV_FOR_IPHONE:
                // Android smartphones share the iPhone sizes, e.g. 4:3 gives 480x320.
                case MOV_FOR_ANDROID_S:
                    if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_4_3)
                    {
                        geo = " -s 480x320 ";
                    }
                    else if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_16_9)
                    {
                        geo = " -s 480x270 ";
                    }
                    break;
                // Tablets also choose their size from the codec setting. With vcodec_check "0",
                // which selects mpeg4 in the commands below, they get the phone sizes. Any other
                // value gives the 1024-wide sizes that go with libx264.
                case MOV_FOR_IPAD:
                case MOV_FOR_ANDROID_T:
                    if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_4_3)
                    {
                        if (vcodec_check == "0")
                        {
                            geo = " -s 480x320 ";
                        }
                        else
                        {
                            geo = " -s 1024x768 ";
                        }
                    }
                    else if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_16_9)
                    {
                        if (vcodec_check == "0")
                        {
                            geo = " -s 480x270 ";
                        }
                        else
                        {
                            geo = " -s 1024x576 ";
                        }
                    }
                    break;
                // For PSP, Vita and Walkman, the 4:3 choice adds -aspect 4:3. This fixes the
                // display ratio at 4:3 even where the pixel size differs from it, such as 368x272
                // (ratio about 1.35). The 16:9 choices for these devices add no -aspect option.
                case MOV_FOR_PSP:
                    if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_4_3)
                    {
                        geo = " -s 368x272 -aspect 4:3 ";
                    }
                    else if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_16_9)
                    {
                        geo = " -s 480x270 ";
                    }
                    break;
                case MOV_FOR_VITA:
                    if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_4_3)
                    {
                        geo = " -s 720x544 -aspect 4:3 ";
                    }
                    else if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_16_9)
                    {
                        geo = " -s 960x544 ";
                    }
                    break;
                case MOV_FOR_WALKMAN:
                    if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_4_3)
                    {
                        geo = " -s 320x240 -aspect 4:3 ";
                    }
                    else if (Int32.Parse(this.listViewList.Items[0].SubItems[6].Text) == ASSPECT_16_9)
                    {
                        geo = " -s 320x180 ";
                    }
                    break;
                // PC output gets a lone space, so no size option reaches the encoder and the frame
                // size of the download is kept.
                case MOV_FOR_PC:
                    geo = " ";
                    break;
            }

            // hanten_check "0" adds the hflip video filter, a left-right mirror. Any other value
            // adds nothing.
            if (hanten_check == "0")
            {
                hanten = " -vf \"hflip\" ";
            }
            else
            {
                hanten = "";
            }


            // Maps volume step 0 to 10 onto the encoder -vol value, where 256 is step 5. An
            // unlisted step leaves this.volumeArg as set by the previous item.
            if (VolumeCnt == "0")
            {
                this.volumeArg = " -vol 76 ";
            }
            else if (VolumeCnt == "1")
            {
                this.volumeArg = " -vol 106 ";
            }
            else if (VolumeCnt == "2")
            {
                this.volumeArg = " -vol 141 ";
            }
            else if (VolumeCnt == "3")
            {
                this.volumeArg = " -vol 176 ";
            }
            else if (VolumeCnt == "4")
            {
                this.volumeArg = " -vol 211 ";
            }
            else if (VolumeCnt == "5")
            {
                this.volumeArg = " -vol 256 ";
            }
            else if (VolumeCnt == "6")
            {
                this.volumeArg = " -vol 356 ";
            }
            else if (VolumeCnt == "7")
            {
                this.volumeArg = " -vol 456 ";
            }
            else if (VolumeCnt == "8")
            {
                this.volumeArg = " -vol 556 ";
            }
            else if (VolumeCnt == "9")
            {
                this.volumeArg = " -vol 656 ";
            }
            else if (VolumeCnt == "10")
            {
                this.volumeArg = " -vol 758 ";
            }


            // Video bitrate is 1500k unless SubItems[7] equals MOV_QUALITY_HIGH, which doubles it
            // to 3000k. The mp3 command and the default conversion case below do not use this
            // value.
            string bitrate = " -b 1500k ";
            if (quality == MOV_QUALITY_HIGH)
            {
                bitrate = " -b 3000k ";
            }

            // this.continued is read after the download and after the encoder run, and a false
            // value at either point makes this run drop the row and move on. Setting it true here
            // keeps a stop request from the previous item from ending this one.
            this.continued = true;

            // Marks the active row with a light blue background and image index 3 of the list's
            // image list.
            this.Invoke((MethodInvoker)delegate
            {
                this.listViewList.BeginUpdate();
                this.listViewList.Items[0].BackColor = Color.FromArgb(223, 237, 255);
                this.listViewList.Items[0].ImageIndex = 3;
                this.listViewList.EndUpdate();
            });
            try
            {
                // These are cleared before the download so the checks after it reflect only this
                // item. An empty FLVPath afterwards is treated as a failed download. DownloadNMFlg
                // and isWebM steer the file extension chosen in the no-conversion delivery cases.
                this.FLVPath = "";
                this.DownloadNMFlg = false;
                isWebM = false;

//--------------------------------------途中で中止された場合---------------------------------------------//

                switch (Int32.Parse(this.listViewList.Items[0].SubItems[2].Text))
                { 
                    //YouTube
                    case (int)PageType.YoutubeDL:
                        string[] urls = URL.Split('/');
						name = getYoutubeFLVRequest("/" + urls[urls.Length - 1], quality, 10, 0, !containWebm);
                        break;
                    //Google
                    case (int)PageType.GoogleDL:
                        // The Google, NicoNico, Dailymotion, Ustream and FC2 requests take the
                        // full URL, and only Dailymotion and FC2 also get the quality.
                        name = this.getGoogleFLVRequest(URL);
                        break;
                    //SmartVideo(NicoNico)
                    case (int)PageType.NicoNico:
                        name = this.getNiconicoFLVRequest(URL);
                        break;
                    //Dailymotion
                    case (int)PageType.DailyDL:
                        name = this.getDailymotionFLVRequest(URL,quality);
                        break;
                    //USTREAM
                    case (int)PageType.UstreamDL:
                        name = this.getUstreamFLVRequest(URL);
                        break;
                    //FC2動画
                    case (int)PageType.FC2DL:
                        name = this.getFC2FLVRequest(URL, quality);
                        break;
                    // A site type without its own case is handled as YouTube, with the same
                    // last-segment path.
                    default:
						name = getYoutubeFLVRequest("/" + URL.Split('/')[URL.Split('/').Length - 1], quality, 10, 0, !containWebm);
                        break;
                }
                // A stop requested during the download shows the stop message, resets progress and
                // the GUI, and drops the row. It then starts the next item if one remains.
                // Removing Items[0] before the count check is what makes the next run pick up the
                // following row.
                if (!this.continued){
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.progressBar.Value = 0;
                        this.lblStatus.Text = "中止しました";
                        this.setGUI(true);
                        this.listViewList.BeginUpdate();
                        this.listViewList.Items[0].Remove();
                        this.listViewList.EndUpdate();
                        if (this.listViewList.Items.Count >= 1)
                        {
                            doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                            doConvert.BeginInvoke(null, null);
                        }
                    });
                    // Ends this run; the next item, if any, runs in the separate call started
                    // above.
                    return;
                }
            }
            catch (Exception)
            {
                // Any exception from the download, including a non-numeric site type, shows
                // ErrorFailedToDownload, drops the row and continues with the next item.
                this.Invoke((MethodInvoker)delegate
                {
                    this.lblStatus.Text = m_ResourceManager.GetString("ErrorFailedToDownload");
                    this.setGUI(true);
                    this.listViewList.BeginUpdate();
                    this.listViewList.Items[0].Remove();
                    this.listViewList.EndUpdate();
                    if (this.listViewList.Items.Count >= 1)
                    {
                        doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                        doConvert.BeginInvoke(null, null);
                    }
                });
                return;
            }
            // A download that returned without setting FLVPath is reported as a download failure.
            // The row is dropped, but unlike the exception path above, no next item is started
            // here.
            if (this.FLVPath == "")
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.lblStatus.Text = m_ResourceManager.GetString("ErrorFailedToDownload");
                    this.progressBar.Value = 0;
                    this.setGUI(true);
                    this.listViewList.BeginUpdate();
                    this.listViewList.Items[0].Remove();
                    this.listViewList.EndUpdate();
                });
                return;
            }
//--------------------------------------動画変換実行---------------------------------------------//

            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.lblStatus.Text = m_ResourceManager.GetString("StartingConversion");
                    // The progress maximum is the downloaded file size in thousands of bytes. For
                    // example, 2,500,000 bytes gives 2500, and a file under 1000 bytes gives 0.
                    this.progressBar.Maximum = (int)(new FileInfo(this.FLVPath).Length / 1000);
                    this.progressBar.Value = 0;
                });
                // Builds the encoder command line by conversion type (SubItems[3]). Each output is
                // written next to the download as FLVPath plus an extension, so "C:\tmp\v.flv"
                // becomes "C:\tmp\v.flv.mp4". The -y option lets the encoder overwrite a leftover
                // output of the same name.
                switch (Int32.Parse(this.listViewList.Items[0].SubItems[3].Text))
                {
                    //mp4(ipod形式)
                    case MOV_CONVERT_TYPE_MP4_TO_ITUNES: case MOV_CONVERT_TYPE_MP4_TO_FILE: case MOV_CONVERT_TYPE_MP4_TO_ANDROID: case MOV_CONVERT_TYPE_MP4_TO_PSP: case MOV_CONVERT_TYPE_MP4_TO_WALKMAN:
                        //①ｉＴｕｎｅｓ登録
                        if (vcodec_check == "0")
                        {
							// The mpeg4 encoder writes 30 fps video with 48 kHz stereo AAC at 256k
							// into an ipod-format mp4. The size, volume, mirror and bitrate
							// strings are placed between the codec and -r. The -strict
							// experimental option allows an aac encoder that is marked
							// experimental.
							this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -vcodec mpeg4 " + geo + this.volumeArg + hanten + bitrate + " -r 30 -acodec aac -strict experimental -ac 2 -ar 48000 -ab 256k -vlevel 13 -coder 0 -f ipod \"" + this.FLVPath + ".mp4\"";
                        }
                        else
                        {
							// Same command as the mpeg4 branch, with libx264 as the video encoder
							// when vcodec_check is anything other than "0".
							this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -vcodec libx264 " + geo + this.volumeArg + hanten + bitrate + " -r 30 -acodec aac -strict experimental -ac 2 -ar 48000 -ab 256k -vlevel 13 -coder 0 -f ipod \"" + this.FLVPath + ".mp4\"";
                        }
						break;
                    //mpeg(mpg)
                    case MOV_CONVERT_TYPE_MP1:
						// MPEG output names only the audio codec (libmp3lame), so the video codec
						// follows from the .mpg extension.
						this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -r 30 -acodec libmp3lame " + geo + this.volumeArg + hanten + bitrate + " \"" + this.FLVPath + ".mpg\"";
						break;
                    //quicktime(mov)
                    case MOV_CONVERT_TYPE_MOV:
						// QuickTime output names only the AAC audio codec; the video codec follows
						// from the .mov extension.
						this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -r 30 -acodec aac -strict experimental " + geo + this.volumeArg + hanten + bitrate + " \"" + this.FLVPath + ".mov\"";
						break;
                    //mp4(サイズ変更なし)
                    case MOV_CONVERT_TYPE_MP4_CONVERT:
                        //①ｉＴｕｎｅｓ登録
                        if (vcodec_check == "0")
                        {
							// The _CONVERT variants mirror the three cases above but leave out
							// geo. The download's frame size is kept, while the volume, mirror and
							// bitrate options still apply.
							this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -vcodec mpeg4 " + this.volumeArg + hanten + bitrate + " -r 30 -acodec aac -strict experimental -ac 2 -ar 48000 -ab 256k -vlevel 13 -coder 0 -f ipod \"" + this.FLVPath + ".mp4\"";
                        }
                        else
                        {
							this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -vcodec libx264 " + this.volumeArg + hanten + bitrate + " -r 30 -acodec aac -strict experimental -ac 2 -ar 48000 -ab 256k -vlevel 13 -coder 0 -f ipod \"" + this.FLVPath + ".mp4\"";
                        }
						break;
                    //mpeg(mpg)
                    case MOV_CONVERT_TYPE_MP1_CONVERT:
						this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -r 30 -acodec libmp3lame " + this.volumeArg + hanten + bitrate + " \"" + this.FLVPath + ".mpg\"";
						break;
                    //quicktime(mov)
                    case MOV_CONVERT_TYPE_MOV_CONVERT:
						this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -r 30 -acodec aac -strict experimental " + this.volumeArg + hanten + bitrate + " \"" + this.FLVPath + ".mov\"";
						break;
                    //i-Tunes(mp3)
                    case MOV_CONVERT_TYPE_MP3_TO_ITUNES: case MOV_CONVERT_TYPE_MP3_TO_FILE: case MOV_CONVERT_TYPE_MP3_TO_ANDROID: case MOV_CONVERT_TYPE_MP3_TO_PSP:
						// All four mp3 targets share one command: 128k audio at 44.1 kHz in mp3
						// format, with the volume and mirror strings. No size or bitrate option is
						// added.
						this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -ab 128k " + this.volumeArg + hanten + " -ar 44100 -f mp3 \"" + this.FLVPath + ".mp3\"";
						break;
                    //無変換
                    case MOV_CONVERT_TYPE_NO_CONVERT: case MOV_NOCONVERT_TO_ITUNES:
                        // These two no-conversion types set no arguments, and the condition after
                        // the switch skips the encoder run for exactly these two.
                        break;
                    //Android(無変換)
                    case MOV_NOCONVERT_TO_ANDROID:
                        break;
                    default:
						// A conversion type without a case gets an mpeg4 ipod mp4 with the device
						// size but a fixed 1500k bitrate, so the quality column has no effect for
						// it.
						this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + "\" -vcodec mpeg4 " + geo + this.volumeArg + hanten + " -r 30 -acodec aac -strict experimental -b 1500k -ac 2 -ar 48000 -ab 256k -vlevel 13 -coder 0 -f ipod \"" + this.FLVPath + ".mp4\"";
						break;
                }
                if (Int32.Parse(this.listViewList.Items[0].SubItems[3].Text) != MOV_CONVERT_TYPE_NO_CONVERT && Int32.Parse(this.listViewList.Items[0].SubItems[3].Text) != MOV_NOCONVERT_TO_ITUNES)
                {
                    this.process.Start();
                    // readStdOut is called right after Start, and the stop check below runs only
                    // after it returns.
                    this.readStdOut();
                    if (!this.continued)
                    {
                        // On a stop, the encoder is killed first if it is still running. The row
                        // is then dropped and the next item started, as after a stopped download.
                        if (this.process != null && !this.process.HasExited)
                        {
                            this.process.Kill();
                        }
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            this.lblStatus.Text = "中止しました";
                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // A conversion error, including a failing file-size lookup or process start, shows
                // ErrorConverting and re-enables the GUI. The row stays at the top of the list and
                // no next item is started.
                this.Invoke((MethodInvoker)delegate
                {
                    this.lblStatus.Text = m_ResourceManager.GetString("ErrorConverting");
                    this.progressBar.Value = 0;
                    this.setGUI(true);
                });
                return;
            }
//--------------------------------------ポストプロセス---------------------------------------------//

            string destDir;
            // Delivery step, chosen again by the conversion type. The converted file at FLVPath
            // plus its extension, or the raw download for the no-conversion types, is moved to its
            // final place. Types with no case here move nothing and go straight to the shared
            // ending.
            switch (Int32.Parse(this.listViewList.Items[0].SubItems[3].Text))
            {
                //iTunes
                case MOV_CONVERT_TYPE_MP4_TO_ITUNES:
                    // Finds a free name in itunes_path by appending underscores. For example, with
                    // "clip.mp4" and "clip_.mp4" present, the file becomes "clip__.mp4". The
                    // changed name is also what the final log entry records.
                    while (true)
                    {
                        if (!File.Exists(itunes_path + name + ".mp4"))
                        {
                            break;
                        }
                        name = name + "_";
                    }
                    File.Move(this.FLVPath + ".mp4", itunes_path + name + ".mp4");
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Importing"); });
                    // The import process gets the quoted full path as its only argument, and its
                    // standard output is read to the end. Only the exact text "ok" counts as
                    // success; anything else shows ErrorImporting. Either way, the run continues
                    // to the shared ending.
                    this.import.StartInfo.Arguments = '"' + itunes_path + name + ".mp4" + '"';
                    this.import.Start();
                    if (this.import.StandardOutput.ReadToEnd().Equals("ok"))
                    {
                        this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                        this.import.Close();
                    }
                    else
                    {
                        this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("ErrorImporting"); });
                        this.import.Close();
                    }
                    this.Invoke((MethodInvoker)delegate { this.Focus(); });
                    break;
                //PSP(Move)
                case MOV_CONVERT_TYPE_MP4_TO_PSP:
                    // An empty result from getPspMovDirPath is reported as ErrorNotExistsDrive.
                    // Like the other PSP and Walkman errors below, this return keeps the row and
                    // starts no next item.
                    destDir = this.getPspMovDirPath();
                    if (destDir == "")
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorNotExistsDrive");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    // makeFileName turns the directory plus name into the base path shared by the
                    // thumbnail and the movie, and an empty result is reported as ErrorDriveFull.
                    // thumbFileName is declared in this section. All switch sections share one
                    // scope, so the Walkman and PSP music cases reuse it by plain assignment.
                    string thumbFileName = this.makeFileName(destDir + name);
                    if (thumbFileName == "")
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorDriveFull");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    try{
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.lblStatus.Text = m_ResourceManager.GetString("StartingMakeThumnail");
                                // The progress maximum is taken from the downloaded file again,
                                // not from the converted mp4.
                                this.progressBar.Maximum = (int)(new FileInfo(this.FLVPath).Length / 1000);
                                this.progressBar.Value = 0;
                            });
                            // One 160x120 JPEG frame is taken at the one-second mark of the
                            // converted mp4 and written as thumbFileName + ".jpg". The thumbnail
                            // and the movie therefore share one base name.
                            this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + ".mp4\" -f image2 -s 160x120 -ss 00:00:01 -vframes 1 \"" + thumbFileName + ".jpg\"";
                            this.process.Start();
                            this.readStdOut();
                        }
                        catch (Exception)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.lblStatus.Text = m_ResourceManager.GetString("ErrorMakeThumnail");
                                this.progressBar.Value = 0;
                                this.setGUI(true);
                            });
                            return;

                        }
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Importing"); });
                    try
                    {
                        // The movie is moved next to its thumbnail with an upper-case ".MP4"
                        // extension. A failed move shows ErrorImporting and keeps the row.
                        File.Move(this.FLVPath + ".mp4", thumbFileName + ".MP4");
                    }
                    catch (Exception)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorImporting");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lblStatus.Text = m_ResourceManager.GetString("Done");
                        this.Focus();
                    });
                    break;
                //WALKMAN
                case MOV_CONVERT_TYPE_MP4_TO_WALKMAN:
                    // Same steps as the PSP movie case, using the Walkman directory and the
                    // ImportingWm and ErrorImportingWm status texts.
                    destDir = this.getWmMovDirPath();
                    if (destDir == "")
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorNotExistsDrive");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    thumbFileName = this.makeFileName(destDir + name);
                    if (thumbFileName == "")
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorDriveFull");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    try
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("StartingMakeThumnail");
                            this.progressBar.Maximum = (int)(new FileInfo(this.FLVPath).Length / 1000);
                            this.progressBar.Value = 0;
                        });
                        this.process.StartInfo.Arguments = " -y -i \"" + this.FLVPath + ".mp4\" -f image2 -s 160x120 -ss 00:00:01 -vframes 1 \"" + thumbFileName + ".jpg\"";
                        this.process.Start();
                        this.readStdOut();
                    }
                    catch (Exception)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorMakeThumnail");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("ImportingWm"); });
                    try
                    {
                        File.Move(this.FLVPath + ".mp4", thumbFileName + ".MP4");
                    }
                    catch (Exception)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorImportingWm");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lblStatus.Text = m_ResourceManager.GetString("Done");
                        this.Focus();
                    });
                    break;
                //PSP(Music)
                case MOV_CONVERT_TYPE_MP3_TO_PSP:
                    // PSP music uses the same directory and name checks as PSP movies but makes no
                    // thumbnail. The mp3 is moved with an upper-case ".MP3" extension.
                    destDir = this.getPspMusicDirPath();
                    if (destDir == "")
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorNotExistsDrive");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    thumbFileName = this.makeFileName(destDir + name);
                    if (thumbFileName == "")
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorDriveFull");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Importing"); });
                    try
                    {
                        File.Move(this.FLVPath + ".mp3", thumbFileName + ".MP3");
                    }
                    catch (Exception)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("ErrorImporting");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                        });
                        return;
                    }
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lblStatus.Text = m_ResourceManager.GetString("Done");
                        this.Focus();
                    });
                    break;
                //　Android (mp4)
                case MOV_CONVERT_TYPE_MP4_TO_ANDROID:
                    // MtpCheck starts at 1 so that, when either Android directory lookup returns a
                    // path, the else branch below moves the file there. Only when both lookups
                    // return "" is process_mtpEnum run. Its exit code then decides: 1 ends the
                    // item as a missing drive, and 0 selects the MTP transfer.
                    MtpCheck = 1;
                    if (getAndMovDirPath() == ""  && getAndMusicDirPath() == "")
                    {
                        process_mtpEnum.Start();
                        process_mtpEnum.WaitForExit();
                        MtpCheck = process_mtpEnum.ExitCode;

                        //ドライブが無かった時はエラー終了
                        if (MtpCheck == 1)
                        {
                            // The row is dropped and the queue goes on, as after a failed download.
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.lblStatus.Text = m_ResourceManager.GetString("ErrorNotExistsDrive");
                                this.progressBar.Value = 0;
                                this.setGUI(true);
                                this.listViewList.BeginUpdate();
                                this.listViewList.Items[0].Remove();
                                this.listViewList.EndUpdate();
                                if (this.listViewList.Items.Count >= 1)
                                {
                                    doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                    doConvert.BeginInvoke(null, null);
                                }
                            });
                            return;
                        }
                    }

                    //MTP転送するとき
                    if (MtpCheck == 0)
                    {
                        // Staged under DocPath, sent by the transfer helper (arguments 0 and the
                        // quoted path), then deleted once the transfer has succeeded.
                        File.Move(this.FLVPath + ".mp4", this.DocPath + name + ".mp4");
                        process_mtpTra.StartInfo.Arguments = "0 \"" + this.DocPath + name + ".mp4\"";
                        this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("MTP転送中"); });
                        process_mtpTra.Start();
                        process_mtpTra.WaitForExit();
                        // A non-zero exit leaves the staged file under DocPath, and the status
                        // still ends as Done.
                        if (process_mtpTra.ExitCode == 0)
                        {
                            File.Delete(this.DocPath + name + ".mp4");
                        }
                    }
                    else
                    {
                        // Direct copy to the Android movie directory, using the same underscore
                        // suffixing as the iTunes case so no existing file is replaced.
                        destDir = this.getAndMovDirPath();
                        while (true)
                        {
                            if (!File.Exists(destDir + name + ".mp4"))
                            {
                                break;
                            }
                            name = name + "_";
                        }
                        File.Move(this.FLVPath + ".mp4", destDir + name + ".mp4");
                    }

                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lblStatus.Text = m_ResourceManager.GetString("Done");
                        this.Focus();
                    });
                    break;
                //Android (mp3)
                case MOV_CONVERT_TYPE_MP3_TO_ANDROID:
                    // Same flow as the Android mp4 case, with the .mp3 output and the music
                    // directory used when no MTP transfer is made.
                    MtpCheck = 1;
                    if (getAndMovDirPath() == "" && getAndMusicDirPath() == "")
                    {
                        process_mtpEnum.Start();
                        process_mtpEnum.WaitForExit();
                        MtpCheck = process_mtpEnum.ExitCode;

                        //ドライブが無かった時はエラー終了
                        if (MtpCheck == 1)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.lblStatus.Text = m_ResourceManager.GetString("ErrorNotExistsDrive");
                                this.progressBar.Value = 0;
                                this.setGUI(true);
                                this.listViewList.BeginUpdate();
                                this.listViewList.Items[0].Remove();
                                this.listViewList.EndUpdate();
                                if (this.listViewList.Items.Count >= 1)
                                {
                                    doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                    doConvert.BeginInvoke(null, null);
                                }
                            });
                            return;
                        }
                    }

                    //MTP転送するとき
                    if (MtpCheck == 0)
                    {
                        File.Move(this.FLVPath + ".mp3", this.DocPath + name + ".mp3");
                        process_mtpTra.StartInfo.Arguments = "0 \"" + this.DocPath + name + ".mp3\"";
                        this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("MTP転送中"); });
                        process_mtpTra.Start();
                        process_mtpTra.WaitForExit();
                        if (process_mtpTra.ExitCode == 0)
                        {
                            File.Delete(this.DocPath + name + ".mp3");
                        }
                    }
                    else
                    {
                        destDir = this.getAndMusicDirPath();
                        while (true)
                        {
                            if (!File.Exists(destDir + name + ".mp3"))
                            {
                                break;
                            }
                            name = name + "_";
                        }
                        File.Move(this.FLVPath + ".mp3", destDir + name + ".mp3");
                    }

                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lblStatus.Text = m_ResourceManager.GetString("Done");
                        this.Focus();
                    });
                    break;
                //i-Tunes
                case MOV_CONVERT_TYPE_MP3_TO_ITUNES:
                    {
                        // Same steps as the mp4 iTunes case, applied to the converted mp3.
                        while (true)
                        {
                            if (!File.Exists(itunes_path + name + ".mp3"))
                            {
                                break;
                            }
                            name = name + "_";
                        }
                        File.Move(this.FLVPath + ".mp3", itunes_path + name + ".mp3");
                        this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Importing"); });
                        this.import.StartInfo.Arguments = '"' + itunes_path + name + ".mp3" + '"';
                        this.import.Start();
                        if (this.import.StandardOutput.ReadToEnd().Equals("ok"))
                        {
                            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                            this.import.Close();
                        }
                        else
                        {
                            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("ErrorImporting"); });
                            this.import.Close();
                        }
                        this.Invoke((MethodInvoker)delegate { this.Focus(); });
                        break;
                }
                //iTunes(無変換)
                case MOV_NOCONVERT_TO_ITUNES:
                    //ファイル存在チェック
                    if (File.Exists(listViewList.Items[0].SubItems[4].Text) && DelFile(listViewList.Items[0].SubItems[4].Text).Equals("NG"))
                    {
                        // When the path in SubItems[4] exists and DelFile answers "NG", the item
                        // ends here. The Done status is shown, the row dropped and the queue
                        // continued, without moving or importing the download.
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("Done");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        return;
                    }
                    
                    //フォーマット22ダウンロードかつwebmじゃないとき
                    if (bDownloadFmt22 && !isWebM)
                    {
                        // Only when bDownloadFmt22 is set and isWebM is not, the raw download at
                        // FLVPath is renamed straight to a free .mp4 name in itunes_path. It is
                        // then passed to the import process as in the converted case.
                        while (true)
                        {
                            if (!File.Exists(itunes_path + name + ".mp4"))
                            {
                                break;
                            }
                            name = name + "_";
                        }
                        File.Move(this.FLVPath, itunes_path + name + ".mp4");
                        this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Importing"); });
                        this.import.StartInfo.Arguments = '"' + itunes_path + name + ".mp4" + '"';
                        this.import.Start();
                        if (this.import.StandardOutput.ReadToEnd().Equals("ok"))
                        {
                            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                            this.import.Close();
                        }
                        else
                        {
                            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("ErrorImporting"); });
                            this.import.Close();
                        }
                    }
                    //フォーマット22形式(mp4)以外の動画の場合(webm, flv320, flv480x270, flv640x360, flv854x480, flv1280x720, flv1920x1080)
                    else
                    {
                        // Any other download is refused for iTunes: the literal status text is
                        // shown, a failure entry is logged and the queue continues. The video id
                        // in SubItems[8] is read before Remove, since the row is gone afterwards.
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = "ファイル形式がMP4以外のため、iTunesに登録することができません";
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            string origVideoId = listViewList.Items[0].SubItems[8].Text;

                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            AddLog(origVideoId, URL, "失敗");

                            //キューイングを続ける
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        
                        return;
                    }
                    this.Invoke((MethodInvoker)delegate { this.Focus(); });
                    break;
                //Android(無変換)
                case MOV_NOCONVERT_TO_ANDROID:

                    //MTPの場合
                    MtpCheck = 1;
                    // Same MTP decision as the converted Android cases. Here a missing device logs
                    // a failure with the video id and continues the queue, but does not call
                    // setGUI.
                    if (getAndMovDirPath() == "" && getAndMusicDirPath() == "")
                    {
                        process_mtpEnum.Start();
                        process_mtpEnum.WaitForExit();
                        MtpCheck = process_mtpEnum.ExitCode;

                        //ドライブが無かった時はエラー終了
                        if (MtpCheck == 1)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.lblStatus.Text = m_ResourceManager.GetString("ErrorNotExistsDrive");
                                this.progressBar.Value = 0;
                                string origVideoId = listViewList.Items[0].SubItems[8].Text;

                                this.listViewList.BeginUpdate();
                                this.listViewList.Items[0].Remove();
                                this.listViewList.EndUpdate();
                                AddLog(origVideoId, URL, "失敗");

                                //キューイングを続ける
                                if (this.listViewList.Items.Count >= 1)
                                {
                                    doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                    doConvert.BeginInvoke(null, null);
                                }
                            });
                            return;
                        }
                    }


                    // The raw download is delivered as .webm when the download set isWebM, and as
                    // .mp4 otherwise.
                    string extension = ".mp4";
                    if(isWebM)
                    {
                        extension = ".webm";
                    }

                    //MTP転送するとき
                    if (MtpCheck == 0)
                    {
                        File.Move(this.FLVPath, this.DocPath + name + extension);
                        process_mtpTra.StartInfo.Arguments = "0 " + this.DocPath + name + extension;
                        this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("MTP転送中"); });
                        process_mtpTra.Start();
                        process_mtpTra.WaitForExit();
                        // The staged copy is deleted after the transfer process exits, whatever
                        // its exit code.
                        File.Delete(this.DocPath + name + extension);
                    }
                    else
                    {
                        // Without MTP, the file goes under a free name to the Android movie
                        // directory, WebM downloads included.
                        destDir = this.getAndMovDirPath();
                        while (true)
                        {
                            if (!File.Exists(destDir + name + extension))
                            {
                                break;
                            }
                            name = name + "_";
                        }
                        File.Move(this.FLVPath, destDir + name + extension);
                    }
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lblStatus.Text = m_ResourceManager.GetString("Done");
                        this.Focus();
                    });
                    break;
                //ダイレクトダウンロード
                case MOV_CONVERT_TYPE_NO_CONVERT:
                    // The saved extension follows the download flags in this order: DownloadNMFlg
                    // gives .swf, then isWebM gives .webm, then bDownloadFmt22 gives .mp4, else
                    // .flv. Path.ChangeExtension puts the chosen one on the SubItems[4] path, so
                    // "D:\v\clip.mp4" with .flv becomes "D:\v\clip.flv".
                    string saveFlvPath = "";
                    if (DownloadNMFlg)
                    {
                        saveFlvPath = Path.ChangeExtension(listViewList.Items[0].SubItems[4].Text, ".swf");
                    }
                    else if (isWebM)
                    {
                        saveFlvPath = Path.ChangeExtension(listViewList.Items[0].SubItems[4].Text, ".webm");
                    }
                    else if (bDownloadFmt22)
                    {
                        saveFlvPath = Path.ChangeExtension(listViewList.Items[0].SubItems[4].Text, ".mp4");
                    }
                    else
                    {
                        saveFlvPath = Path.ChangeExtension(listViewList.Items[0].SubItems[4].Text, ".flv");
                    }

                    // An existing file for which DelFile answers "NG" ends the item with Done and
                    // a success log entry. The download is left at FLVPath, unmoved.
                    if (File.Exists(saveFlvPath) && DelFile(saveFlvPath).Equals("NG"))
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("Done");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            string origVideoId = listViewList.Items[0].SubItems[8].Text;

                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            AddLog(origVideoId, URL, "成功");

                            //キューイングを続ける
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        return;
                    }

                    // The raw download is moved to the computed path, and logging happens in the
                    // shared ending.
                    File.Move(this.FLVPath, saveFlvPath);
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                    break; 
                //Quicktime
                case MOV_CONVERT_TYPE_MOV:
                case MOV_CONVERT_TYPE_MOV_CONVERT:
                    // Converted QuickTime output goes to the exact path in SubItems[4]. An
                    // existing file there is handed to DelFile first, and an "NG" answer ends the
                    // item without moving the .mov.
                    if (File.Exists(listViewList.Items[0].SubItems[4].Text) && DelFile(listViewList.Items[0].SubItems[4].Text).Equals("NG"))
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("Done");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        return;
                    }
                    File.Move(this.FLVPath + ".mov", listViewList.Items[0].SubItems[4].Text);
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                    break;
                //MPEG
                case MOV_CONVERT_TYPE_MP1:
                case MOV_CONVERT_TYPE_MP1_CONVERT:
                    // MPEG output follows the same rule, moving FLVPath + ".mpg" to the
                    // SubItems[4] path.
                    if (File.Exists(listViewList.Items[0].SubItems[4].Text) && DelFile(listViewList.Items[0].SubItems[4].Text).Equals("NG"))
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("Done");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        return;
                    }
                    File.Move(this.FLVPath + ".mpg", listViewList.Items[0].SubItems[4].Text);
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                    break;
                //i-Tunes(mp3)
                case MOV_CONVERT_TYPE_MP3_TO_FILE:
                    // The mp3-to-file type follows the same rule, moving FLVPath + ".mp3" to the
                    // SubItems[4] path.
                    if (File.Exists(listViewList.Items[0].SubItems[4].Text) && DelFile(listViewList.Items[0].SubItems[4].Text).Equals("NG"))
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("Done");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        return;
                    }
                    File.Move(this.FLVPath + ".mp3", listViewList.Items[0].SubItems[4].Text);
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                    break;
                case MOV_CONVERT_TYPE_MP4_TO_FILE:
                case MOV_CONVERT_TYPE_MP4_CONVERT:
                    // Both mp4 file types, resized or not, follow the same rule, moving FLVPath +
                    // ".mp4" to the SubItems[4] path.
                    if (File.Exists(listViewList.Items[0].SubItems[4].Text) && DelFile(listViewList.Items[0].SubItems[4].Text).Equals("NG"))
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.lblStatus.Text = m_ResourceManager.GetString("Done");
                            this.progressBar.Value = 0;
                            this.setGUI(true);
                            this.listViewList.BeginUpdate();
                            this.listViewList.Items[0].Remove();
                            this.listViewList.EndUpdate();
                            if (this.listViewList.Items.Count >= 1)
                            {
                                doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                                doConvert.BeginInvoke(null, null);
                            }
                        });
                        return;
                    }
                    File.Move(this.FLVPath + ".mp4", listViewList.Items[0].SubItems[4].Text);
                    this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = m_ResourceManager.GetString("Done"); });
                    break;
            }
            // Shared ending for every delivery that did not return early. Progress and GUI are
            // reset, the row is dropped and logged with the possibly suffixed name and the URL,
            // and the next run starts when rows remain. Each run reads only Items[0], so this
            // removal is what advances the queue.
            this.Invoke((MethodInvoker)delegate
            {
                this.progressBar.Value = 0;
                this.setGUI(true);
                this.listViewList.BeginUpdate();
                this.listViewList.Items[0].Remove();
                this.listViewList.EndUpdate();
                AddLog(name, URL);

                if (this.listViewList.Items.Count >= 1)
                {
                    doConvertDelegate doConvert = new doConvertDelegate(this.doConvert);
                    doConvert.BeginInvoke(null, null);
                }
            });
        }

	}

}
