/*
 * Shows a numbered hint message. StartTalk picks the scene and arms a 5-frame delay. When the
 * delay runs out, the open sound plays, Game_WarpJudge.talkf is set, which stops Game_FieldScrl's
 * per-frame scrolling, and the dialog box is shown. On the next frame the scene's text is passed
 * to CharaTalk.StartCT once. After CharaTalk reports the text finished and a key goes down, the
 * global flag is cleared, the box is hidden and the component goes idle again.
 */
using UnityEngine;
using UnityEngine.UI;	//UI

public class Game_HelpTalk : MonoBehaviour {
	//1.システム関係
	private CharaTalk storydCT;
	/// <summary>
	/// -1 means idle, and Update does nothing until StartTalk sets a scene.
	/// </summary>
	private int scenen;
	private int startc;
	/// <summary>
	/// Whether StartCT has already run for the current scene, which keeps the text from restarting
	/// every frame. This is separate from Game_WarpJudge.talkf and CharaTalk.talkf.
	/// </summary>
	private bool talkf;
	//効果音
	private SoundManager soundM;
	void Start () {
		
		storydCT=GameObject.Find("Talk_Back").GetComponent<CharaTalk>();
		soundM=GameObject.Find("SoundManager").GetComponent<SoundManager>();
		scenen=-1;
	}
	void Update () {
		if(scenen>=0){
			// Counts the delay down from 5. The box opens on the frame it reaches 0, and the text
			// starts on the frame after.
			if(startc>0){
				startc--;
				if(startc<=0){
					// Sound effect volume is scaled by the player's sevol setting.
					soundM.sePlay(55,0.5f*0.5625f*Title_ButtonCtrl.sevol);//023.OpenTalk.wav
					Game_WarpJudge.talkf=true;
					storydCT.ResetCT();
					GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled=true;
				}
			}else{
				if(talkf==false){
					// Scenes 0..34 each have a hint message. Any other number shows a fallback
					// message.
					switch(scenen){
						case 0:
							storydCT.StartCT("","ドアに重なって↑キーで、ドアに入ろう！\n次のエリアに進め！",true);
							break;
						case 1:
							storydCT.StartCT("","剣マークのブロックは、攻撃を当てて破壊できる！",true);
							break;
						case 2:
							storydCT.StartCT("","鬼の看板に触ればゴール！！ お疲れ様！",true);
							break;
						case 3:
							storydCT.StartCT("","落とし穴だ！！ 落ちないように注意！\n落ちると、即・死亡だぞ！",true);
							break;
						case 4:
							storydCT.StartCT("","テツさん特製の乗り物、トゲバギー！\n前の敵を、勝手にやっつけてくれる！\nジャンプで乗って、操縦しよう！",true);
							break;
						case 5:
							storydCT.StartCT("","ポイントブロックは、攻撃するほどポイントが出るぞ！\nジャンジャン叩いて荒かせぎしよう！",true);
							break;
						//ここから密林
						case 6:
							storydCT.StartCT("","ジャンプキー連打で浮かぶ。 連打をやめると沈む。\n←・→と組み合わせて、スイスイと泳ごう！\nなぜか息が詰まる事はない。 なんでだ？",true);
							break;
						case 7:
							storydCT.StartCT("","テツさん特製の乗り物、潜水艦！\n水中を直線的に移動できる！",true);
							break;
						case 8:
							storydCT.StartCT("","溶岩だ！！ 落とし穴と同じで、落ちると即死亡！\nやられ方もエグいので注意！",true);
							break;
						case 9:
							storydCT.StartCT("","テツさん特製の乗り物、ホッパー！\n驚くほどジャンプ力が高い！\n上へ上へと登って行け！！",true);
							break;
						case 10:
							storydCT.StartCT("","ここでは画面が自動でずれていく！\n置いてかれないように歩き続けろ！",true);
							break;
						case 11:
							storydCT.StartCT("","ジャンプ台に乗ると、大ジャンプ！\nこれで高いカベもクリアだ！",true);
							break;
						case 12:
							storydCT.StartCT("","テツさん特製の乗り物、逆ヘリ！\n水中と同じ感覚で、空を飛べる！",true);
							break;
						//ここから雪
						case 13:
							storydCT.StartCT("","色つき剣ブロックは、特定のキャラでのみ壊せる！\n青はソラ、赤はリン、緑はサカエ、黄色はミヤ！",true);
							break;
						case 14:
							storydCT.StartCT("","たっ、大変だ！！ 毒ガスが吹き出ているぞ！\nタイミングを計って、突っ切れ！",true);
							break;
						case 15:
							storydCT.StartCT("","緑の足場は、乗ると崩れてしまう！\n崩れる前に、別の足場に移るんだ！",true);
							break;
						case 16:
							storydCT.StartCT("","ベルトコンベアに乗ると、矢印の向きに流される！\n振り落とされないよう、慎重に！",true);
							break;
						case 17:
							storydCT.StartCT("","大蛇兄貴は、↑・↓で高さを調整できる！\nいい具合に動かし、アイテムを取れ！",true);
							break;
						case 18:
							storydCT.StartCT("","凍った地面は、とても滑る！\nしかし、垂直にジャンプで滑らずに止まれるぞ！",true);
							break;
						case 19:
							storydCT.StartCT("","1マス分のスキマは、ジャンプなしで走りぬけよう！\nこのテクニック、意外に使えるんだ！",true);
							break;
						case 20:
							storydCT.StartCT("","足場が自動で上へと動くぞ！\n天井にはさまると落っこちるので注意！",true);
							break;
						case 21:
							storydCT.StartCT("","恐怖！！ 巨大雪玉がおそってくる！\nつぶされないように逃げてくれ！！",true);
							break;
						case 22:
							storydCT.StartCT("","空から降る弾は、裏床の下でやり過ごせ！\n下の粘土にも注意！",true);
							break;
						case 23:
							storydCT.StartCT("","はっ…、速い…、この足場、速すぎる！！\n跳び移るタイミングがシビアだ！",true);
							break;
						case 24:
							storydCT.StartCT("","下から粘土がせり上がるぞ！\n飲まれないよう上に逃げろ！",true);
							break;
						case 25:
							storydCT.StartCT("","高いカベを超えられない！ 何か踏み台になる\n物があるはずなんだけど…。",true);
							break;
						//ここから陸
						case 26:
							storydCT.StartCT("","極太光線に当たると即・死亡だぞ！\n天井に隠れてやり過ごそう！",true);
							break;
						case 27:
							storydCT.StartCT("","密林の名物、底なし沼だ！！\n落ちたら助からない！ 気をつけろ！",true);
							break;
						case 28:
							storydCT.StartCT("","戦慄！！ 巨大鉄球が迫ってくる！\nワシにかまうな、走れっ！！",true);
							break;
						case 29:
							storydCT.StartCT("","この先、沼が枯れていくぞ！\nあせらずちょっとずつ降りていこう！",true);
							break;
						case 30:
							storydCT.StartCT("","ときどき強い向かい風が吹いてくるぞ！\n押し戻されないように気をつけろ！",true);
							break;
						case 31:
							storydCT.StartCT("","今度は追い風が吹いてくる！\n上手く利用して、遠くに跳び移れ！",true);
							break;
						case 32:
							storydCT.StartCT("","あの荒木団精鋭部隊が、帰って来た！ しかも全員、\n耐久力が上がったみたいだぞ！\n「精鋭部隊」だから、ヨネトシは不在。",true);
							break;
						case 33:
							storydCT.StartCT("","荒木団精鋭部隊の名前の頭文字を並べると、\n「モナー真っ白け」になるって、気付いた？",true);
							break;
						case 34:
							// Which message scene 34 shows depends on goalf[73].
							if(Game_WarpJudge.goalf[73]){
								storydCT.StartCT("","一度クリアしたので、他のキャラでもレベル2,3でも\n戦えるようになった！",true);
							}else{
								storydCT.StartCT("","裏ラスボスとは、「レベル1のソラ」でないと\n戦えない。 飛び道具も効かない。\n初期装備一本で、勝つしかない！",true);
							}
							break;
						default:
							storydCT.StartCT("","残念。 セリフが割り当てられてない。 (´・ω・｀)",true);
							break;
					}
					talkf=true;
				}else{
					// Closing waits for CharaTalk's own talkf to turn false and then for a fresh
					// key press, so a key that is still held does not close the box.
					if(storydCT.talkf==false && Input.anyKeyDown){//メッセージ表示完了時に実行
						Game_WarpJudge.talkf=false;
						scenen=-1;
						storydCT.ResetCT();
						GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled=false;
					}
				}
			}
		}
	}
	/// <summary>
	/// Calling this again, even during a talk, replaces the scene and restarts the delay and the
	/// text.
	/// </summary>
	public void StartTalk(int num){scenen=num;startc=5;talkf=false;}
}
