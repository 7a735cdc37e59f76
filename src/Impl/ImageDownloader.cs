/*
 * Fetches the newest Bing image to a fixed BMP path. DownloadImage first asks the archive endpoint
 * for the latest image's URL and hash, and skips the download when the name matches the previous
 * one. Otherwise it tries the HD endpoint by hash and falls back to the returned URL. Whichever
 * succeeds is decoded and re-saved as BMP over _savedPath. The base address comes from the
 * BING_BASE_URL environment variable when set, otherwise from the public Bing site.
 */
using BingPaper.Util;
using LitJson;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace BingPaper.Impl
{
    class ImageDownloader
    {
        /// <summary>
        /// The leading slash makes this path replace any path on BASE_URL when the two are
        /// combined; {0} is the country code.
        /// </summary>
        const string LIST_URL = "/HPImageArchive.aspx?format=js&idx=0&n=1&setmkt={0}";

        const string HD_IMAGE_URL = "/hpwp/{0}?FORM=HDRHME&setmkt={1}";

        static readonly Uri BASE_URL = new Uri( Environment.GetEnvironmentVariable( "BING_BASE_URL" ) ?? "https://www.bing.com" );



        ILogger _logger;
        string _savedPath;

        public ImageDownloader( ILogger logger, string savedPath )
        {
            _logger = logger;
            _savedPath = savedPath;
        }

        /// <summary>
        /// Returns the new image name, or an empty string when the name equals prevImageName
        /// ignoring case. A null prevImageName never matches.
        /// </summary>
        public string DownloadImage( string prevImageName , string countryCode )
        {
            var pair = GetImageName( countryCode );
            _logger.LogMessage( "Bing image name is " + pair.Key );

            if ( string.Equals( pair.Key, prevImageName, StringComparison.OrdinalIgnoreCase ))
            {
                _logger.LogMessage( "Bing image not updated." );
                return string.Empty;
            }

            DownloadImage( pair.Key, pair.Value, countryCode );

            return pair.Key;
        }


        /// <summary>
        /// Key is the url field and Value the hsh field, both taken from the first entry of the
        /// images array; an empty array leaves both empty.
        /// </summary>
        KeyValuePair<string, string> GetImageName( string countryCode )
        {
            _logger.LogMessage( "Get Bing image name..." );

            var url = new Uri( BASE_URL, string.Format( LIST_URL, countryCode ));

            var request = WebRequest.Create( url );
            // Both requests go through the system proxy with the current user's default
            // credentials.
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;


            var response = request.GetResponse();

            var pair = new KeyValuePair<string, string>( string.Empty, string.Empty );

            using ( TextReader reader = new StreamReader( response.GetResponseStream()))
            {
                var json = JsonMapper.ToObject( reader.ReadToEnd());

                var images = json["images"];

                if ( images.Count > 0 )
                {
                    pair = new KeyValuePair<string, string>( images[0]["url"].ToString(),
                        images[0]["hsh"].ToString() );
                }
            }

            return pair;
        }

        /// <summary>
        /// Any failure of the HD download, including an HTTP error or an image that cannot be
        /// decoded, is logged and retried with the plain URL. Failures of that fallback propagate
        /// to the caller.
        /// </summary>
        void DownloadImage( string lowQulityPath, string imageHsh, string countryCode)
        {

            try
            {
                DownloadHDImage( imageHsh, countryCode );
            }
            catch ( Exception e )
            {
                _logger.LogError( string.Format( "Download HD Image failed : {0}", e.Message ));
                _logger.LogMessage( "Download Low Image" );
                DownloadLDImage( lowQulityPath );
            }
        }

        void DownloadHDImage( string imageHsh, string countryCode )
        {
            var uri = new Uri( BASE_URL, string.Format( HD_IMAGE_URL, imageHsh, countryCode ));

            Download( uri );
        }

        void DownloadLDImage( string lowQulityPath )
        {
            var uri = new Uri( BASE_URL, lowQulityPath );
            Download( uri );
        }

        void Download( Uri imageUri )
        {
            _logger.LogMessage( "Download Image..." );

            var request = WebRequest.Create( imageUri );
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;

            var response = request.GetResponse();

            using ( var imageStream = response.GetResponseStream())
            using ( Image bingImage = Image.FromStream( imageStream ))
            {
                  // Re-saving as BMP overwrites the previous file at the same path.
                  bingImage.Save( _savedPath , ImageFormat.Bmp );
            }

            _logger.LogMessage( "Image saved at " + _savedPath );
        }
    }
}
