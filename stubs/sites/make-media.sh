#!/bin/sh
# Makes the sample clips that the stand-in video sites (server.py, reached through http_proxy)
# serve, when the media folder DIR holds no video file yet: three 4 s, 320x240 clips from
# ffmpeg's test sources, ids sm1001, so1002 and nm1003 (file name without extension), each with a
# Japanese title in its metadata that holds characters the title cleaners replace.
# Usage: make-media.sh DIR
set -e
dir=${1:?usage: make-media.sh DIR}
mkdir -p "$dir"
for f in "$dir"/*; do
  case "$f" in
    *.[mM][pP]4|*.[mM]4[vV]|*.[mM][kK][vV]|*.[wW][eE][bB][mM]|*.[mM][oO][vV]|*.[aA][vV][iI]|*.[fF][lL][vV]|*.[mM][pP][gG]|*.[mM][pP][eE][gG]|*.[tT][sS]|*.[wW][mM][vV]) exit 0 ;;
  esac
done
clip() { # id, source, tone (Hz), title
  ffmpeg -v error -y -f lavfi -i "$2=size=320x240:rate=25:duration=4" -f lavfi -i "sine=frequency=$3:duration=4" \
    -c:v libx264 -pix_fmt yuv420p -c:a aac -shortest -metadata "title=$4" "$dir/.$1.part.mp4"
  mv "$dir/.$1.part.mp4" "$dir/$1.mp4"
}
clip sm1001 testsrc 440 '春の桜: 東京/京都 "花見" & 散歩?'
clip so1002 testsrc2 660 '夏祭り <花火> 特集: 浴衣/屋台 & "金魚すくい"?'
clip nm1003 smptebars 880 '昔の動画*: 雪国|温泉 "冬" & 鍋料理?'
