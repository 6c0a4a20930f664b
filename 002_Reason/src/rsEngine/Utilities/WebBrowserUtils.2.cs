using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.IO.Compression;
using Reason.rsEngine.Utilities.JSONUtils;
using static Reason.rsEngine.Utilities.JSONUtils.JSON;

namespace Reason.rsEngine.Utilities
{
	internal sealed partial class WebBrowserUtils
	{
		internal sealed partial class Firefox
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static SearchPlugin getDefaultSearchPlugin_SearchJSON()
			{
				SearchPlugin result = null;
				string searchForm = "";
				string baseUrl = null;
				string[] param = null;
				
				// A false result from CanExecute returns null before any file access, and no error
				// is reported.
				if(!CommonUtility.CanExecute(true, BlockCode_2)) return null;
				
				try
				{
					// AppUserName is the engine short name to match; when it is empty nothing is
					// read and the result stays null.
					if(AppUserName.Length > 0)
					{
						string fileUrl = Path.Combine(TryGetMainProfilePath(), "search.json");
						if(IsValidUrl(fileUrl))
						{
							JSONNode n = JSON.parse(File.ReadAllText(fileUrl));
							if(n != null)
							{
								// Only the first child of "/engines" is searched; a missing node
								// here throws and ends in the catch below.
								foreach(JSONNode i in
								        (n.getNode("/engines").childNode(0).getNode("/_customData/engines").Childs ))
								{
									if(String.Equals((string)get(i.getNode("_shortName")),AppUserName,StringComparison.OrdinalIgnoreCase))
									{
										// Reset for each matching engine, so a candidate that
										// builds no address cannot leak one into the next.
										searchForm="";

										foreach(JSONNode i2 in ((JSONNode)i.getNode("/_metaData")).Childs)
										{
											if(i2.getNode("alias")!=null && ((string)get(i2.getNode("alias"))).Length>0)
											{
												if(i2.getNode("queryCharset")==null ||
												   		(i2.getNode("searchForm")!=null && i2.getNode("searchForm").childNode(0)!=null &&
												    	String.Equals((string)get(i2.getNode("searchForm").childNode(0)),"http",StringComparison.OrdinalIgnoreCase)))
												{
													searchForm=(string)get(i2.getNode("alias"));

													// With no "order" parameters the alias alone is the
													// address, with no slash appended.
													if(i2.getNode("order")==null || i2.getNode("order").Count<=0)
													{
														break;
													}

													if(!searchForm.EndsWith("/"))
													{
														searchForm = String.Concat(searchForm,"/");
													}

													// Each pair rebuilds the address from the previous
													// one, so the last valid pair wins, e.g. alias "a/"
													// with q=x gives "a/q=x{searchTerms}".
													foreach(JSONNode i3 in ((JSONNode)i2.getNode("order")).Childs)
													{
														if(i3.getNode("name")==null || ((string)get(i3.getNode("name"))).Length<=0)
														{
															continue;
														}

														if(i3.getNode("value")==null || ((string)get(i3.getNode("value"))).Length<=0)
														{
															continue;
														}

														baseUrl=searchForm;
														param = new string[5];
														param[0]=baseUrl;
														param[1]=(string)get(i3.getNode("name"));
														param[2]="=";
														param[3]=(string)get(i3.getNode("value"));
														param[4]="{searchTerms}";

														searchForm = String.Concat(param);
													}

													// Trims trailing '&' characters.
													searchForm=searchForm.TrimEnd(new char[]{'&'});
													break;
												}
											}
										}

										string shortName=(string)(i.getNode("_shortName")!=null?get(i.getNode("_shortName")):"");

										// An engine with an empty address is skipped and the
										// search continues with the next engine.
										if(shortName.Length>0 && searchForm.Length>0)
										{
											result=new SearchPlugin();
											result.FilePath=(string)(i.getNode("_iconURL")!=null?get(i.getNode("_iconURL")):"");
											result.IsDefault=true;
											result.ShortName=shortName;
											result.Description=(string)(i.getNode("description")!=null?get(i.getNode("description")):"");
											result.SearchForm=searchForm;
											// SearchForm and Template are given the same built
											// address.
											result.Template=searchForm;
											result.Source=fileUrl;
											break;
										}
									}
								}
							}
						}
					}
				}
				catch(Exception ex)
				{
					// Any failure is reported here, and the method returns whatever result was set
					// before it, usually null.
					LogManager.logError(nameof(Firefox), nameof(getDefaultSearchPlugin_SearchJSON), BlockCode_2, MethodBase.GetCurrentMethod().Name, ex);
				}

				return result;
			}

			/// <summary>
			/// Gets the default search plugin search json mozlz4.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static SearchPlugin getDefaultSearchPlugin_SearchJSON_mozlz4()
			{
				string path = "";
				return getDefaultSearchPlugin_SearchJSON_mozlz4(ref path);
			}
		}
	}
}
